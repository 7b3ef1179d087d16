/*
 * Lists, adds and removes attachment records through three stored procedures: P_Attachment returns
 * a table via GetTable, while P_Attachment_I and P_Attachment_D run through ExceuteNonQuery and
 * return nothing to the caller. The list call narrows by an idea value and a customer ID given as
 * a string, while inserts take the customer ID as an int.
 */
using System;
using System.Data;
using AgileBasic;
using System.Data.SqlClient;

namespace DataAccess
{
    public class AttachmentDA:DataAccessBase
    {
        public DataTable AttachmentList(int idea, string CustomerId)
        {
            SqlParameter[] s = new SqlParameter[] 
            { 
                new SqlParameter("@idea",idea), 
                new SqlParameter("@CustomerId",CustomerId)
            };
            return base.GetTable(CommandType.StoredProcedure, "P_Attachment", s);   
        }

        public void AttachmentInsert( string Name, string Description, int CustomerId, DateTime UploadTime ,string Path, int UploadUser) 
        {
            SqlParameter[] s = new SqlParameter[] 
            { 
                new SqlParameter("@Name",Name), 
                new SqlParameter("@Description",Description), 
                new SqlParameter("@CustomerId",CustomerId), 
                new SqlParameter("@UploadTime",UploadTime), 
                new SqlParameter("@Path",Path), 
                new SqlParameter("@UploadUser",UploadUser) 
            };
            base.ExceuteNonQuery(CommandType.StoredProcedure, "P_Attachment_I", s);      
        }
        public void AttachmentDelete(int id)
        {
            // The delete passes its single parameter directly rather than in an array.
            SqlParameter s = new SqlParameter("@ID",id);
            base.ExceuteNonQuery(CommandType.StoredProcedure, "P_Attachment_D", s);
        }
    }
}
