/*
 * Saves the first posted file into the folder named by the UploadFolder app setting, under its own
 * name.
 */
using System.Web;
using System.Web.SessionState;
using System.Configuration;

namespace Uploader
{
    /// <summary>
    /// Uploader 的摘要说明
    /// </summary>
    public class Uploader : IHttpHandler
    {
        private string FileFolder
        {
            get
            {
                return HttpContext.Current.Server.MapPath(ConfigurationManager.AppSettings["UploadFolder"].ToString());
            }
        }

        public void ProcessRequest(HttpContext context)
        {
            HttpPostedFile file = context.Request.Files[0];
            // GetFileName drops any client path; names for which PubFunc.IsServerPage returns true
            // are not saved.
            string fileName = System.IO.Path.GetFileName(context.Request.Files[0].FileName);
            if (PubFunc.IsServerPage(fileName))
                return;
            file.SaveAs(FileFolder + "/" + fileName);
        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
