/*
 * Makes a five-digit check code and stores it in the session under VerifyCode. It then answers the
 * request with a GIF of the code drawn over silver lines and random noise pixels.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;

namespace CRM
{
    public partial class VerifyCode : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string strVerfityCoder = "";
            using (System.Security.Cryptography.RNGCryptoServiceProvider ran = new System.Security.Cryptography.RNGCryptoServiceProvider())
            {
                byte[] buffer = new byte[4];
                for (int i = 0; i < 5; i++)
                {
                    ran.GetBytes(buffer);
                    // Four random bytes are read as an unsigned integer modulo 9, so each digit is
                    // in the range 0 to 8.
                    strVerfityCoder += (BitConverter.ToUInt32(buffer, 0) % 9).ToString();
                }
            }
            // Stored before drawing so the session holds the code the image shows; each request
            // replaces the previous code.
            Session["VerifyCode"] = strVerfityCoder;
            CreateCode(strVerfityCoder, 3, 100);
        }
        #region 创建验证码
        private void CreateCode(string strCode, int BackLine, int ForePoint)
        {
            // Each character gets 15 pixels of width at a height of 26, so five digits give a 75
            // by 26 image.
            Bitmap Bmp = new Bitmap(strCode.Length * 15, 26);
            Graphics G = Graphics.FromImage(Bmp);
            try
            {
                Random R = new Random();
                //背影
                for (int i = 0; i < BackLine; i++)
                {
                    int x1 = R.Next(Bmp.Width);
                    int x2 = R.Next(Bmp.Width);
                    int y1 = R.Next(Bmp.Height);
                    int y2 = R.Next(Bmp.Height);
                    G.DrawLine(new Pen(Color.Silver), x1, y1, x2, y2);
                }

                //画验证码
                Font F = new Font("Arial", 16, FontStyle.Regular);
                System.Drawing.Drawing2D.LinearGradientBrush Brush = new System.Drawing.Drawing2D.LinearGradientBrush(new Rectangle(0, 0, Bmp.Width, Bmp.Height), Color.Wheat, Color.White, 1.2f, true);
                G.DrawString(strCode, F, Brush, 2, 2);

                //前景噪点 
                for (int i = 0; i < ForePoint; i++)
                {
                    int x = R.Next(Bmp.Width);
                    int y = R.Next(Bmp.Height);
                    // Noise goes on after the text, so it covers parts of the digits.
                    Bmp.SetPixel(x, y, Color.FromArgb(R.Next()));
                }
                //画边框
                G.DrawRectangle(new Pen(Color.Silver), 0, 0, Bmp.Width - 1, Bmp.Height - 1);

                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                Bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Gif);

                // Clearing first drops any page markup already buffered, so the body holds only
                // the image bytes.
                Response.ClearContent();
                Response.ContentType = "image/gif";
                Response.BinaryWrite(ms.ToArray());
            }
            finally
            {
                // Runs even when drawing or saving throws.
                G.Dispose();
                Bmp.Dispose();
            }
        }

        #endregion
    }
}
