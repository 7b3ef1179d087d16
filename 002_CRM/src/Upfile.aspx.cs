/*
 * Lists, uploads, downloads and deletes the attachments of one customer. The customer id comes
 * from the "cstId" query string and is kept in ViewState for later postbacks. Btn_Up_Click saves
 * the posted file under UploadFiles/final/Attachment with a new GUID name and keeps the original
 * name and physical path in ViewState. It then calls UpSave, which records the attachment through
 * AttachmentProxy with the session user and rebinds the grid. The grid's update command streams a
 * stored file as a download. Its delete command removes both the file and its record.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Proxy;
using AgileControl;
using System.Data;
using System.Web.UI.HtmlControls;
using Entity;
namespace CRM
{
    public partial class Upfile : AgileControl.AgilePage
    {
        /// <summary>
        /// Bind and DeleteFile use this shared proxy; UpSave creates its own.
        /// </summary>
        private AttachmentProxy AttachmentProxy = new AttachmentProxy();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request.QueryString["cstId"] != null)
                {
                    // The label shows the HTML-encoded id. ViewState keeps the raw value, because
                    // UpSave parses it as an int.
                    lblCustomerId.Text = HttpUtility.HtmlEncode(Request.QueryString["cstId"].ToString());
                    this.ViewState["CustomerId"] = Request.QueryString["cstId"].ToString();
                    this.Bind(this.ViewState["CustomerId"].ToString());
                }
            }
        }

        #region Events
        /// <summary>
        /// Save Event
        /// </summary>
        protected void imgBtnSave_Click(object sender, ImageClickEventArgs e)
        {
        }

        /// <summary>
        /// Back to the Company's detail
        /// </summary>
        protected void imgBtnBack_Click(object sender, ImageClickEventArgs e)
        {
        }
        /// <summary>
        /// Upload File
        /// </summary>
        protected void Btn_Up_Click(object sender, EventArgs e)
        {
            try
            {
                // This is the name sent by the client. UpSave reads it from ViewState to fill the
                // name field.
                this.ViewState["FileName"] = File_Up.PostedFile.FileName;
                string Extension = System.IO.Path.GetExtension(File_Up.PostedFile.FileName);
                // The check runs on the client file name before anything is written to disk.
                if (PubFunc.IsServerPage(File_Up.PostedFile.FileName))
                {
                    PubFunc.RunScript(this, "alert('不能上传此类型的文件')", 1);
                    return;
                }
                // Only the extension of the client name is kept. For example, "report.pdf" is
                // stored as a new GUID followed by ".pdf", so two uploads never overwrite each
                // other.
                string FilenameGUID = System.Guid.NewGuid().ToString() + Extension;
                string path = Server.MapPath("UploadFiles/final/Attachment/" + FilenameGUID);
                File_Up.SaveAs(path);
                // Btn_Chanage_Click later reads this path to delete the file just uploaded.
                this.ViewState["path"] = path;
                this.UpSave();
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Needs a SysUser in Session under the key named by the LoginSessionName app setting. If
        /// there is none, reading userSys.Id throws.
        /// </summary>
        public void UpSave()
        {
            //save attachment
            string userSession = System.Configuration.ConfigurationManager.AppSettings["LoginSessionName"].ToString();
            SysUser userSys = Session[userSession] as SysUser;
            DateTime datetime = System.DateTime.Now;
            txtAreaName.Text = this.ViewState["FileName"].ToString();
            txtAreaPath.Text = this.ViewState["path"].ToString();
            txtUploadUser.Text = userSys.Id.ToString();
            // The "f" format has no seconds, so the time parsed back for the insert has its
            // seconds dropped.
            txtUploadTime.Text = string.Format("{0:f}", datetime);
            string Description = txt_Description.Value;
            string customerId = lblCustomerId.Text;
            AttachmentProxy p = new AttachmentProxy();
            // The customer id must parse as an int. If it does not, this throws after the file has
            // already been saved to disk.
            p.AttachmentInsert(txtAreaName.Text, txt_Description.Value, int.Parse(this.ViewState["CustomerId"].ToString()), System.DateTime.Parse(txtUploadTime.Text), txtAreaPath.Text, int.Parse(txtUploadUser.Text));
            PubFunc.RunScript(this, "alert('附件添加成功')",1);
            txt_Description.Value = "";
            // Rebinding makes the new attachment appear in the grid.
            Bind(this.ViewState["CustomerId"].ToString());
        }
        /// <summary>
        /// Deletes only the file from the latest upload recorded in ViewState. When none is
        /// recorded, Convert.ToString gives an empty string and nothing happens.
        /// </summary>
        protected void Btn_Chanage_Click(object sender,EventArgs e)
        {
            if (Convert.ToString(this.ViewState["path"]) != "")
            {
                string path = this.ViewState["path"].ToString();
                System.IO.File.Delete(path);
            }
        }
        #endregion
        #region GridView Event

        public void Bind(string CustomerId)
        {
            // The grid templates must contain the labels Lab_Path and Lab_id, which the row
            // handlers below look up by name.
            DataTable dtFileBind = AttachmentProxy.AttachmentList(1,CustomerId);
            Grid_File.DataSource = dtFileBind;
            Grid_File.DataBind();
        }
        /// <summary>
        /// Enable the attachment that can be downloaded
        /// </summary>
        protected void Grid_File_RowUpdating(object sender, GridViewUpdateEventArgs e)
        {
            // The update command is used as a download. The text after the last '/' in the stored
            // path is mapped again under the attachment folder, and the first cell gives the
            // download file name.
            Label lab_Path = (Label)Grid_File.Rows[e.RowIndex].FindControl("Lab_Path");
            string FileNameGUID = lab_Path.Text.Substring(lab_Path.Text.LastIndexOf("/") + 1);
            string fileName = Grid_File.Rows[e.RowIndex].Cells[0].Text;
            string path = Server.MapPath("UploadFiles/final/Attachment/" + FileNameGUID);
            // If the file is not on disk, no response is written and the page simply renders
            // again.
            if (System.IO.File.Exists(path))
            {
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(path);
                Response.ContentEncoding = System.Text.Encoding.GetEncoding("UTF-8");
                Response.AddHeader("Content-Disposition", "attachment; filename=" + fileName);
                Response.AddHeader("Content-length", fileInfo.Length.ToString());
                Response.ContentType = "appliction/octet-stream";
                Response.WriteFile(fileInfo.FullName);
                // Ending the response stops page rendering, so the body holds only the file bytes.
                Response.End();
            }
        }


        protected void Grid_File_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Only data rows get the hover colours; header and footer rows are left as they are.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                e.Row.Attributes.Add("onmouseover", "this.style.backgroundColor='#ECECFF'");//当鼠标放过时，记录原来的背景色并改变背景色
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor=''");//当鼠标离开时，恢复背景色
            }
        }
        /// <summary>
        /// Delete the attachment
        /// </summary>
        protected void Grid_File_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            Label lab_Path = (Label)Grid_File.Rows[e.RowIndex].FindControl("Lab_Path");
            string FileNameGUID = lab_Path.Text.Substring(lab_Path.Text.LastIndexOf("\\") + 1);
            string path = "UploadFiles/final/Attachment/" + FileNameGUID;
            Label lab_id = (Label)Grid_File.Rows[e.RowIndex].FindControl("Lab_id");
            // The label text is passed to DeleteFile as the path, and the id label must parse as
            // an int.
            DeleteFile(lab_Path.Text, int.Parse(lab_id.Text));   // Delete 
            PubFunc.RunScript(this, "alert('删除成功！')", 1);
            Bind(this.ViewState["CustomerId"].ToString());
        }
        /// <summary>
        /// Delete the file and its attachment
        /// </summary>
        /// <param name="path">File's path</param>
        /// <param name="id">File's ID</param>
        public void DeleteFile(string path, int id)
        {
            // The file is deleted before the record. If File.Delete throws, the record is kept.
            System.IO.File.Delete(path);
            AttachmentProxy.AttachmentDelete(id);
        }
        #endregion


    }
}
