/*
 * Completes an upload whose temporary file name the client puts in the hfFiles hidden field.
 * AcceptUpload copies that file from UploadFiles/temp into UploadFiles/final under a new GUID name
 * and deletes the temporary copy. It returns the new name, or an empty string when there is no
 * file, when either path resolves outside its folder, or on any error. Settings are kept in
 * ViewState, and a default is written on first read.
 */
using System;
using UploadExtension = Common.Common.UploadExtension;
using System.Web.UI.WebControls;

namespace CRM.Uploader
{

    public partial class Uploader : System.Web.UI.UserControl
    {
        #region Public
        /// <summary>
        /// Returns the raw value posted back in the hidden field.
        /// </summary>
        public string SingalUploadFile
        {
            get
            {
                return hfFiles.Value;
            }
        }
        public string BindingControlID
        {
            set
            {
                ViewState["BindingControlID"] = value;
            }
            get
            {
                // Writing the empty default on first read means the ToString call below never runs
                // on null.
                if (ViewState["BindingControlID"] == null)
                {
                    ViewState["BindingControlID"] = string.Empty;
                }
                return ViewState["BindingControlID"].ToString();
            }
        }
        /// <summary>
        /// Gives a label only for the Image and Excel values of UploadExtension; any other
        /// extension returns an empty string.
        /// </summary>
        public string ExtDescription
        {
            get
            {
                string extDescription = "";
                if (Extension == UploadExtension.Image)
                {
                    extDescription = "图片";
                }
                else if (Extension == UploadExtension.Excel)
                {
                    extDescription = "Excel";

                }
                return extDescription;
            }
        }

        public bool ShowImage
        {
            set
            {
                ViewState["ShowImage"] = value;
            }
            get
            {
                if (ViewState["ShowImage"] == null)
                {
                    ViewState["ShowImage"] = false;
                }
                // The default is false. The value is stored as a bool and read back through
                // ToString and bool.Parse.
                return bool.Parse(ViewState["ShowImage"].ToString());
            }
        }
        #endregion
        #region Private

        public string Extension
        {
            set
            {
                ViewState["Extension"] = value;
            }
            get
            {
                if (ViewState["Extension"] == null)
                {
                    ViewState["Extension"] = string.Empty;

                }
                return ViewState["Extension"].ToString();
            }
        }
        #endregion
        #region Event
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        public string AcceptUpload()
        {
            try
            {
                if (SingalUploadFile.Length > 0)
                {
                    //拷贝文件到最终目录，并且重新命名，返回生成的随机文件名
                    System.IO.FileInfo fileTemp = new System.IO.FileInfo(Server.MapPath(@"~/UploadFiles/temp/" + SingalUploadFile));
                    // The resolved temp path must stay inside the temp folder. A name whose ".."
                    // segments climb out returns empty before anything is copied.
                    if (!IsInsideFolder(fileTemp.FullName, Server.MapPath(@"~/UploadFiles/temp")))
                    {
                        return string.Empty;
                    }
                    // Keeps everything from the last '.', so "abc.jpg" gives ".jpg". A name with
                    // no '.' makes Remove throw, and the catch returns empty.
                    string extTemp = SingalUploadFile.Remove(0, SingalUploadFile.LastIndexOf("."));//取得文件后缀
                    string filenameGUID = System.Guid.NewGuid().ToString();

                    string storeFile = Server.MapPath(@"~/UploadFiles/final/" + filenameGUID + extTemp);
                    if (!IsInsideFolder(storeFile, Server.MapPath(@"~/UploadFiles/final")))
                    {
                        return string.Empty;
                    }
                    // The copy comes before the delete. If the delete throws, the method returns
                    // empty even though the final copy exists.
                    fileTemp.CopyTo(storeFile);
                    fileTemp.Delete();
                    return filenameGUID + extTemp;
                }
                return string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        private static bool IsInsideFolder(string path, string folder)
        {
            // The trailing separator stops a sibling folder such as "finalX" from matching
            // "final". The comparison ignores case.
            string basePath = System.IO.Path.GetFullPath(folder).TrimEnd('\\', '/') + System.IO.Path.DirectorySeparatorChar;
            return System.IO.Path.GetFullPath(path).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }
        #endregion
}
}
