/*
 * Lists, inserts and deletes attachments. It does not derive from BussinessBase; it owns a private
 * AttachmentDA, created with each AttachmentBC instance, and forwards each call to it with the
 * arguments unchanged.
 */
using System;
using System.Data;

namespace Bussiness
{
    public class AttachmentBC
    {
        //附件的数据访问类的对象
        private DataAccess.AttachmentDA AttachmentDA = new DataAccess.AttachmentDA();
        //获取附件列表
        public DataTable AttachmentList(int idea, string CustomerId)
        {
            return AttachmentDA.AttachmentList(idea, CustomerId);
        }
        //添加附件
        public void AttachmentInsert(string Name, string Description, int CustomerId, DateTime UploadTime, string Path, int UploadUser)
        {
            AttachmentDA.AttachmentInsert(Name, Description, CustomerId, UploadTime, Path, UploadUser);

        }
        //删除附件
        public void AttachmentDelete(int id)
        {
            AttachmentDA.AttachmentDelete(id);
        }
    }
}
