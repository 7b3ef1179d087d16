/*
 * Lists, inserts and deletes customer attachments by calling a private AttachmentBC; the class
 * does not derive from ProxyBase, so every call goes through that field.
 */
using System;
using Entity;
using Bussiness;
using System.Data;

namespace Proxy
{
    public class AttachmentProxy
    {
        /// <summary>
        /// Created with the proxy and shared by all three methods.
        /// </summary>
        AttachmentBC AttachmentBC = new AttachmentBC();
        public DataTable AttachmentList(int idea,string CustomerId)
        {
            return AttachmentBC.AttachmentList(idea,CustomerId);
        }
        public void AttachmentInsert(string Name, string Description, int CustomerId, DateTime UploadTime, string Path, int UploadUser)
        {
            AttachmentBC.AttachmentInsert(Name, Description, CustomerId, UploadTime, Path, UploadUser);
        }
        public void AttachmentDelete(int id)
        {
            AttachmentBC.AttachmentDelete(id);
        }
    }
}
