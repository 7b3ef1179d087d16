/*
 * Supplies static helpers for ASP.NET Web Forms pages, most of them working on the current
 * HttpContext. The file-output helpers stream a file, a string, a rendered control, CSV text or a
 * rendered report to the browser as an attachment and then end the response; TableToCsv feeds
 * StringToFile. Every public Encrypt and Decrypt overload funnels into a private byte-array pair
 * that runs TripleDES in ECB mode with an MD5-hashed key. The rest filter, sort and rank
 * DataTables, rebuild the current query string with keys set or removed, save and delete uploaded
 * files, bind controls, send mail and inject scripts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Security.Cryptography;
using System.IO;
using System.Data;
using System.Net.Mail;
using System.Net;
using System.Text.RegularExpressions;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Web.UI.WebControls;
using Microsoft.Reporting.WebForms;

/// <summary>
/// PubFunc 的摘要说明 公共方助类
/// </summary>
public abstract class PubFunc
{
    #region 文件 RESPONSE
    /// <summary> 
    /// 下载文件（ContentType=”application/octet-stream”）
    /// </summary> 
    /// <param name=”FileName”>文件名</param> 
    /// <param name=”FilePath”>文件路径</param> 
    /// <param name=”Response”>Page.Response</param> 
    public static void DownLoadFile(string FileName, string FilePath, HttpResponse Response)
    {
        // The whole file is read into one array before anything is written, so memory use grows
        // with file size. FileMode.Open throws if the path does not exist.
        FileStream reader = new FileStream(FilePath, FileMode.Open);
        Byte[] bytes = new Byte[(int)reader.Length];
        reader.Read(bytes, 0, bytes.Length);
        reader.Close();

        Response.ContentType = "application/octet-stream";
        // The name is URL-encoded as UTF-8 so that non-ASCII file names can be carried in the
        // header.
        Response.AddHeader("Content-Disposition", "attachment;  filename=" + HttpUtility.UrlEncode(FileName, System.Text.Encoding.UTF8));
        Response.BinaryWrite(bytes);
        Response.Flush();
        // Response.End stops the rest of the page from running or rendering, so caller code after
        // this call does not execute.
        Response.End();
    }
    /// <summary>
    /// 将字符串转化为文件返回客户端微软Excel格式
    /// </summary>
    /// <param name="FileString">字符</param>
    /// <param name="FileName">文件名</param>
    public static void StringToFile(string FileString, string FileName)
    {
        // Clearing headers and buffered output first keeps earlier page content out of the
        // download. Expires 0 marks the response as already expired for caching.
        HttpContext.Current.Response.ClearHeaders();
        HttpContext.Current.Response.Clear();
        HttpContext.Current.Response.Expires = 0;
        HttpContext.Current.Response.Buffer = true;
        HttpContext.Current.Response.AddHeader("content-disposition",
        "attachment;filename=" + HttpContext.Current.Server.UrlEncode(FileName));
        // The text is encoded with the server's Encoding.Default while the charset header says
        // gb2312, so the download reads correctly only where those two agree.
        HttpContext.Current.Response.Charset = "gb2312";
        HttpContext.Current.Response.ContentEncoding = Encoding.Default;
        HttpContext.Current.Response.ContentType = "Application/octet-stream";
        HttpContext.Current.Response.Write(FileString);
        HttpContext.Current.Response.End();
    }

    /// <summary>
    /// 将Control(如Gridview)转化为Excel文件输出
    /// </summary>
    /// <param name="ctrl">控件Control</param>
    /// <param name="FileName">文件名带后缀（.xls/.doc）</param>
    public static void CtrolToFile(Control ctrl, string FileName)
    {
        HttpContext.Current.Response.ClearHeaders();
        HttpContext.Current.Response.Clear();
        HttpContext.Current.Response.Expires = 0;
        HttpContext.Current.Response.Buffer = true;
        HttpContext.Current.Response.AppendHeader("Content-Disposition", "attachment;filename=" + HttpContext.Current.Server.UrlEncode(FileName));
        HttpContext.Current.Response.Charset = "gb2312";
        HttpContext.Current.Response.ContentEncoding = Encoding.Default;
        HttpContext.Current.Response.ContentType = "application/octet-stream";
        ctrl.Page.EnableViewState = false;

        // The inline style gives every table cell a border and centred text when the HTML is
        // opened as a spreadsheet. It is written ahead of the control's markup.
        string css = @"<style type=""text/css"">td{border:1px #000000 solid;text-align:center}</style>";
        HttpContext.Current.Response.Write(css);
        System.IO.StringWriter tw = new System.IO.StringWriter();
        HtmlTextWriter hw = new HtmlTextWriter(tw);
        // Controls such as GridView call Page.VerifyRenderingInServerForm while rendering, so the
        // hosting page must allow rendering outside its form for this to succeed.
        ctrl.RenderControl(hw);

        HttpContext.Current.Response.Write(tw.ToString());
        HttpContext.Current.Response.End();
    }

    /// <summary>
    /// 将Table定格式转化为csv字符文件引用StringToFile方法
    /// </summary>
    /// <param name="Table">Table</param>
    /// <param name="FileName">文件名(.csv)</param>
    public static void TableToCsv(DataTable Table, string FileName)
    {
        // An empty table produces no response at all, and the current page goes on to render
        // normally.
        if (Table.Rows.Count > 0)
        {
            StringBuilder strdata = new StringBuilder();
            foreach (DataRow rows in Table.Rows)
            {
                // strrow starts as null. Concatenating null with a string yields the string, so
                // each row builds as ",a,b,c" and Substring(1) then drops the leading comma.
                string strrow = null;
                for (int i = 0; i < Table.Columns.Count; i++)
                {
                    string tempdata = rows[i].ToString();
                    // Quotes are doubled before the cell is wrapped. For example, a cell He said
                    // "hi" becomes "He said ""hi""", and a cell a,b becomes "a,b".
                    if (tempdata.IndexOf('"') > -1)
                    {
                        tempdata = tempdata.Replace("\"", "\"\"");
                    }
                    if (tempdata.IndexOf(',') > -1 || tempdata.IndexOf('"') > -1 || tempdata.IndexOf('\n') > -1)
                    {
                        tempdata = "\"" + tempdata + "\"";
                    }
                    strrow += "," + tempdata;
                }
                strrow = strrow.Substring(1);
                // Each row ends with AppendLine's Environment.NewLine, and no header row of column
                // names is written.
                strdata.AppendLine(strrow);
            }
            StringToFile(strdata.ToString(), FileName);
        }
    }
    #endregion

    #region 加密/解密
    /// <summary>
    /// 默认密钥
    /// </summary>
    public static string Encrypt(string original)
    {
        // Uses a fixed built-in key string. Text encrypted here decrypts only with the
        // one-argument Decrypt, or with that same key passed explicitly.
        return Encrypt(original, "ENCRYPTION_KEY_PLACEHOLDER");
    }

    /// <summary>
    /// 加密
    /// </summary>
    /// <param name="original">原始文本</param>
    /// <param name="key">密钥1</param>
    /// <returns>密文</returns>            
    public static string Encrypt(string original, string key)
    {
        // Despite their names, btKey holds the plaintext bytes and btIV holds the key bytes,
        // matching the parameter order of the private Encrypt. Both use Encoding.Default, so the
        // ciphertext of non-ASCII text depends on the server's code page.
        byte[] btKey = Encoding.Default.GetBytes(original);
        byte[] btIV = Encoding.Default.GetBytes(key);
        return Convert.ToBase64String(Encrypt(btKey, btIV));
    }

    /// <summary>
    /// Only the plaintext uses the given encoding; the key still goes through Encoding.Default. The
    /// matching Decrypt must get the same encoding to restore the text.
    /// </summary>
    public static string Encrypt(string original, string key, Encoding encoding)
    {
        byte[] btKey = encoding.GetBytes(original);
        byte[] btIV = Encoding.Default.GetBytes(key);
        return Convert.ToBase64String(Encrypt(btKey, btIV));
    }

    /// <summary>
    /// 加密
    /// </summary>
    /// <param name="original">原始数据</param>
    /// <param name="key">密钥</param>
    /// <returns>密文</returns>
    private static byte[] Encrypt(byte[] original, byte[] key)
    {
        // MakeMD5 turns a key of any length into 16 bytes, which TripleDES accepts as a two-part
        // key. ECB mode needs no IV, so only the key has to match between Encrypt and Decrypt. The
        // default PKCS7 padding rounds the output up to the next multiple of 8 bytes: a 5-byte
        // input gives 8 bytes, which is 12 Base64 characters.
        TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
        des.Key = MakeMD5(key);
        des.Mode = CipherMode.ECB;

        return des.CreateEncryptor().TransformFinalBlock(original, 0, original.Length);
    }

    /// <summary>
    /// 默认密钥解密
    /// </summary> 
    /// <returns></returns>
    public static string Decrypt(string original)
    {
        return Decrypt(original, "ENCRYPTION_KEY_PLACEHOLDER", Encoding.Default);
    }

    /// <summary>
    /// 指定密钥解密
    /// </summary>
    /// <param name="original"></param>
    /// <param name="key"></param>
    /// <returns></returns>
    public static string Decrypt(string original, string key)
    {
        return Decrypt(original, key, Encoding.Default);
    }

    /// <summary>
    /// 指定密钥与加密算法进行解密
    /// </summary>
    /// <param name="encrypted"></param>
    /// <param name="key"></param>
    /// <param name="encoding"></param>
    /// <returns></returns>
    public static string Decrypt(string encrypted, string key, Encoding encoding)
    {
        // FromBase64String throws FormatException on text that is not Base64. A wrong key usually
        // surfaces as a CryptographicException from the padding check in TransformFinalBlock.
        byte[] btEncrypted = Convert.FromBase64String(encrypted);
        byte[] btKey = Encoding.Default.GetBytes(key);
        return encoding.GetString(Decrypt(btEncrypted, btKey));
    }

    /// <summary>
    /// 解密
    /// </summary>
    /// <param name="encrypted">密文</param>
    /// <param name="key">密钥</param>
    /// <returns>明文</returns>
    private static byte[] Decrypt(byte[] encrypted, byte[] key)
    {
        TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
        des.Key = MakeMD5(key);
        des.Mode = CipherMode.ECB;


        return des.CreateDecryptor().TransformFinalBlock(encrypted, 0, encrypted.Length);
    }

    /// <summary>
    /// 获得密钥.
    /// </summary>
    /// <param name="original">原始密钥数据</param>
    /// <returns>密钥</returns>
    private static byte[] MakeMD5(byte[] original)
    {
        // Returns the 16-byte MD5 digest of the key bytes. Setting the local to null afterwards
        // does not affect the returned array.
        MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
        byte[] keyhash = hashmd5.ComputeHash(original);
        hashmd5 = null;
        return keyhash;
    }


    /// <summary>
    /// Hashes the ASCII bytes of the input, so any character outside ASCII is replaced by '?'
    /// before hashing. The result is 32 lowercase hex characters, two per digest byte via the x2
    /// format.
    /// </summary>
    public static string Md5(string strFeed)
    {
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
        byte[] result = md5.ComputeHash(System.Text.Encoding.ASCII.GetBytes(strFeed));
        System.Text.StringBuilder builder = new System.Text.StringBuilder();
        for (int i = 0; i < result.Length; i++)
            builder.AppendFormat("{0:x2}", result[i]);
        return builder.ToString();
    }

    #endregion

    #region 其它方法
    /// <summary>
    /// 防止用户非法输入
    /// </summary>
    public static string FiltChar(string strFeed)
    {
        // Null and empty input both return null rather than an empty string. Apostrophes and
        // percent signs are deleted and angle brackets become HTML entities, so a'<b>% gives
        // a&lt;b&gt;.
        string strFilted = null;
        if (strFeed != "" && !string.IsNullOrEmpty(strFeed))
        {
            strFilted = strFeed.Replace("'", "").Replace(">", "&gt;").Replace("<", "&lt;").Replace("%", "");
        }
        return strFilted;
    }

    /// <summary>
    /// 输出Javascript脚本
    /// </summary>
    public static void RunScript(Control ctrl, string code) { RunScript(ctrl, code, 2); }
    /// <summary>
    /// Type 0 registers through the page's ClientScript, and type 1 adds a div holding a script
    /// element to ctrl's own child controls. Any other value, including the 2 used by the
    /// two-argument overload, goes through ScriptManager when the page has one. For the registering
    /// paths, code must be bare script, because addScriptTags is true and the tags are added for
    /// it.
    /// </summary>
    public static void RunScript(Control ctrl, string code, int type)
    {
        if (type == 0)
        {
            // All registrations use the key jsBlock with the control's type, and a second block
            // with the same type and key in one request is not added. Only the first script per
            // control type is emitted this way.
            ctrl.Page.ClientScript.RegisterClientScriptBlock(ctrl.GetType(), "jsBlock", code, true);
        }
        else if (type == 1)
        {
            // This path needs ctrl to accept child controls. The script runs wherever the div
            // lands in the rendered markup.
            HtmlGenericControl div = new HtmlGenericControl();
            div.TagName = "div";
            div.InnerHtml = "<script type=\"text/javascript\">";
            div.InnerHtml += code;
            div.InnerHtml += "</script>";
            ctrl.Controls.Add(div);
        }
        else if (ScriptManager.GetCurrent(ctrl.Page) == null)
        {
            // Mono's ScriptManager drops the script when the page has no ScriptManager.
            ctrl.Page.ClientScript.RegisterClientScriptBlock(ctrl.GetType(), "jsBlock", code, true);
        }
        else
        {
            ScriptManager.RegisterClientScriptBlock(ctrl, ctrl.GetType(), "jsBlock", code, true);
        }
    }

    #region 表格方法
    /// <summary>
    /// Table排序
    /// </summary>
    /// <param name="dtTable">Table需要筛选的表</param>
    /// <param name="strSortExpression">Sort筛选条件</param>
    /// <returns></returns>
    public static DataTable SortTable(DataTable dtTable, string strSortExpression)
    {
        // The sort is set on the source table's DefaultView and stays on that view after return.
        // ToTable copies the rows, in sorted order, into a new table.
        DataView view = dtTable.DefaultView;
        view.Sort = strSortExpression;
        return view.ToTable();
    }
    /// <summary>
    /// 筛选表内容
    /// </summary>
    /// <param name="dtTable">原表</param>
    /// <param name="strFilterExpression">查询条件</param>
    /// <returns></returns>
    public static DataTable TableSelect(DataTable dtTable, string strFilterExpression)
    {
        // Clone copies columns and constraints without rows, and ImportRow copies each match with
        // its values and row state. An empty filter string matches every row.
        DataTable dTable = dtTable.Clone();
        DataRow[] ArrRow = dtTable.Select(strFilterExpression);
        foreach (DataRow dr in ArrRow)
        {
            dTable.ImportRow(dr);
        }
        return dTable;
    }
    /// <summary>
    /// 设置数量筛选返回表内容
    /// </summary>
    /// <param name="dtTable">原表</param>
    /// <param name="strFilterExpression">查询条件</param>
    /// <returns></returns>
    public static DataTable TableSelect(DataTable dtTable, string strFilterExpression, int intCount)
    {
        DataTable dTable = dtTable.Clone();
        DataRow[] ArrRow = dtTable.Select(strFilterExpression);
        // Keeps the first intCount matches in the order Select returns them. A count of zero or
        // less returns an empty table with the source schema.
        int intNum = 0;
        foreach (DataRow dr in ArrRow)
        {
            if (intNum < intCount)
            {
                dTable.ImportRow(dr);
                intNum++;
            }

        }
        return dTable;
    }
    /// <summary>
    /// 排序并筛选表内容
    /// </summary>
    /// <param name="dtTable">原表</param>
    /// <param name="strFilterExpression">筛选条件</param>
    /// <param name="strSortExpression">排序条件</param>
    /// <returns></returns>
    public static DataTable SortTableSelect(DataTable dtTable, string strFilterExpression, String strSortExpression)
    {
        // Filtering first means the sort runs on the new filtered table, so the source table's
        // DefaultView is not changed.
        DataTable dTable = TableSelect(dtTable, strFilterExpression);
        dTable = SortTable(dTable, strSortExpression);
        return dTable;
    }

    /// <summary>
    /// 处理Table的排序
    /// </summary>
    /// <param name="dtTable"></param>
    /// <param name="strSortExpression"></param>
    /// <returns></returns>
    public static DataTable OrderList(DataTable Table, string OrderField)
    {
        // Assigns dense ranks by OrderField to rows that must already be sorted. Equal
        // neighbouring values share a rank and the next distinct value gets the next integer, so
        // 90, 90, 85 ranks as 1, 1, 2. The added OrderList column has the default string type, and
        // each OrderField value must parse as a double or double.Parse throws.
        DataTable dTable = Table.Clone();
        dTable.Columns.Add("OrderList");
        // An empty source returns the schema with the rank column and no rows.
        if (Table.Rows.Count == 0) return dTable;
        dTable.ImportRow(Table.Rows[0]);
        dTable.Rows[0]["OrderList"] = 1;
        int OrderList = 1;
        for (int i = 1; i < Table.Rows.Count; i++)
        {
            double a = double.Parse(Table.Rows[i - 1][OrderField].ToString());
            double b = double.Parse(Table.Rows[i][OrderField].ToString());
            if (b != a)
            {
                OrderList++;

            }
            // Rows are imported in source order, so row i of the copy is row i of the source,
            // which the rank assignment on the next line relies on.
            dTable.ImportRow(Table.Rows[i]);
            dTable.Rows[i]["OrderList"] = OrderList;

        }
        return dTable;
    }

    /// <summary>
    /// 处理Table的排序
    /// </summary>
    /// <param name="dtTable"></param>
    /// <param name="strSortExpression"></param>
    /// <returns></returns>
    public static DataTable OrderList(DataTable Table, string OrderField, string OrderWay)
    {
        // OrderWay is appended to the sort expression, so it takes ASC or DESC. Ranking then runs
        // on the sorted copy.
        DataTable Table1 = SortTable(Table, OrderField + " " + OrderWay);
        return OrderList(Table1, OrderField);
    }
    #endregion

    /// <summary>
    /// 清除缓存
    /// </summary>
    public static void ClearCache()
    {
        // Setting an absolute expiry one second in the past, together with Expires 0 and no-cache,
        // marks the response as already stale for browsers and proxies.
        HttpContext.Current.Response.Buffer = true;
        HttpContext.Current.Response.ExpiresAbsolute = DateTime.Now.AddSeconds(-1);
        HttpContext.Current.Response.Expires = 0;
        HttpContext.Current.Response.CacheControl = "no-cache";
    }




    /// <summary>
    /// 取出内容页的部份字符
    /// </summary>
    public static string Left(string strFeed, int intNum)
    {
        // When the text is longer than intNum, returns intNum - 1 characters plus an ellipsis, so
        // abcdef with 4 gives abc... and the result is intNum + 2 characters long. Text of intNum
        // characters or fewer comes back unchanged.
        string hint = null;
        if (strFeed.Length > intNum)
        {
            hint = strFeed.Substring(0, intNum - 1) + "...";
        }
        else
        {
            hint = strFeed;
        }
        return hint;
    }

    /// <summary>
    /// 取出字符串
    /// </summary>
    /// <param name="strFeed"></param>
    /// <param name="intNum"></param>
    /// <returns></returns>
    public static string Cut(string strFeed, int intNum)
    {
        // Uses the same length test as Left but keeps exactly intNum characters with no ellipsis,
        // so abcdef with 4 gives abcd.
        string hint = null;
        if (strFeed.Length > intNum)
        {
            hint = strFeed.Substring(0, intNum);
        }
        else
        {
            hint = strFeed;
        }
        return hint;
    }

    /// <summary>
    /// 设置指定的页面参量
    /// </summary>
    /// <param name="Key">键值</param>
    /// <param name="Val">键对应的值</param>
    /// <returns>重组后的参量</returns>
    public static string SetQuery(string Key, string Val)
    {
        // Works on a copy of the current query string, so the request itself is not changed. Set
        // replaces every value of Key, or appends Key at the end. Keys and values are URL-encoded
        // and joined with &: a=1&b=2 with b set to "x y" gives a=1&b=x+y. The leading & is cut
        // off, and null comes back when no keys remain.
        string ReturnQuery, Query = null;
        System.Collections.Specialized.NameValueCollection QueryCollection = new System.Collections.Specialized.NameValueCollection(HttpContext.Current.Request.QueryString);
        QueryCollection.Set(Key, Val);
        for (int QueryIndex = 0; QueryIndex < QueryCollection.Count; QueryIndex++)
        {
            ReturnQuery = Query;
            // A key that carries several values yields them joined by commas in one encoded value.
            Query = ReturnQuery + "&" + HttpUtility.UrlEncode(QueryCollection.Keys[QueryIndex]) + "=" + HttpUtility.UrlEncode(QueryCollection[QueryIndex]);
        }
        if (Query != null) { Query = Query.Substring(1); }
        return Query;
    }

    /// <summary>
    /// 去除指定的页面参量
    /// </summary>
    /// <param name="Key">指定的键</param>
    /// <returns>重组后的参量</returns>
    public static string RemoveQuery(string Key)
    {
        string ReturnQuery, Query = null;
        System.Collections.Specialized.NameValueCollection QueryCollection = new System.Collections.Specialized.NameValueCollection(HttpContext.Current.Request.QueryString);
        // Removing an absent key changes nothing; the string is then rebuilt exactly as in
        // SetQuery.
        QueryCollection.Remove(Key);
        for (int QueryIndex = 0; QueryIndex < QueryCollection.Count; QueryIndex++)
        {
            ReturnQuery = Query;
            Query = ReturnQuery + "&" + HttpUtility.UrlEncode(QueryCollection.Keys[QueryIndex]) + "=" + HttpUtility.UrlEncode(QueryCollection[QueryIndex]);
        }
        if (Query != null) { Query = Query.Substring(1); }
        return Query;
    }

    /// <summary>
    /// 设置指定的页面参量
    /// </summary>
    /// <param name="Key">键值</param>
    /// <param name="Val">键对应的</param>
    /// <returns>重组后的参量</returns>
    public static string SetQuery(System.Collections.Specialized.NameValueCollection KeyVal)
    {
        string ReturnQuery, Query = null;
        System.Collections.Specialized.NameValueCollection QueryCollection = new System.Collections.Specialized.NameValueCollection(HttpContext.Current.Request.QueryString);
        // Each key in KeyVal overwrites the current value in turn. A key holding several values in
        // KeyVal is set to their comma-joined string.
        for (int i = 0; i < KeyVal.Count; i++)
        {
            QueryCollection.Set(KeyVal.Keys[i], KeyVal[i]);
        }
        for (int QueryIndex = 0; QueryIndex < QueryCollection.Count; QueryIndex++)
        {
            ReturnQuery = Query;
            Query = ReturnQuery + "&" + HttpUtility.UrlEncode(QueryCollection.Keys[QueryIndex]) + "=" + HttpUtility.UrlEncode(QueryCollection[QueryIndex]);
        }
        if (Query != null) { Query = Query.Substring(1); }
        return Query;
    }

    /// <summary>
    /// 去除指定的页面参量
    /// </summary>
    /// <param name="Key">指定的键</param>
    /// <returns>重组后的参量</returns>
    public static string RemoveQuery(string[] Key)
    {
        string ReturnQuery, Query = null;
        System.Collections.Specialized.NameValueCollection QueryCollection = new System.Collections.Specialized.NameValueCollection(HttpContext.Current.Request.QueryString);
        // Keys are removed one at a time, so duplicate or absent keys in the array have no further
        // effect.
        for (int i = 0; i < Key.Length; i++)
        {
            QueryCollection.Remove(Key[i]);
        }
        for (int QueryIndex = 0; QueryIndex < QueryCollection.Count; QueryIndex++)
        {
            ReturnQuery = Query;
            Query = ReturnQuery + "&" + HttpUtility.UrlEncode(QueryCollection.Keys[QueryIndex]) + "=" + HttpUtility.UrlEncode(QueryCollection[QueryIndex]);
        }
        if (Query != null) { Query = Query.Substring(1); }
        return Query;
    }
    /// <summary>
    /// 设置与去除指定的页面参量
    /// </summary>
    /// <param name="Key">指定的键</param>
    /// <returns>重组后的参量</returns>
    public static string SetRemoveQuery(System.Collections.Specialized.NameValueCollection SetKeyVal, string[] RemoveKey)
    {
        string ReturnQuery, Query = null;
        System.Collections.Specialized.NameValueCollection QueryCollection = new System.Collections.Specialized.NameValueCollection(HttpContext.Current.Request.QueryString);
        // Sets happen before removals, so a key named in both SetKeyVal and RemoveKey ends up
        // removed.
        for (int i = 0; i < SetKeyVal.Count; i++)
        {
            QueryCollection.Set(SetKeyVal.Keys[i], SetKeyVal[i]);
        }
        for (int i = 0; i < RemoveKey.Length; i++)
        {
            QueryCollection.Remove(RemoveKey[i]);
        }
        for (int QueryIndex = 0; QueryIndex < QueryCollection.Count; QueryIndex++)
        {
            ReturnQuery = Query;
            Query = ReturnQuery + "&" + HttpUtility.UrlEncode(QueryCollection.Keys[QueryIndex]) + "=" + HttpUtility.UrlEncode(QueryCollection[QueryIndex]);
        }
        if (Query != null) { Query = Query.Substring(1); }
        return Query;
    }
    /// <summary>
    /// RemoveKeys is one comma-separated string, and splitting keeps surrounding spaces, so " b"
    /// does not match b. Removal runs after the set, so naming Key in RemoveKeys drops it again.
    /// </summary>
    public static string SetQuery(string Key, string Val, string RemoveKeys)
    {
        string ReturnQuery, Query = null;
        System.Collections.Specialized.NameValueCollection QueryCollection = new System.Collections.Specialized.NameValueCollection(HttpContext.Current.Request.QueryString);
        QueryCollection.Set(Key, Val);
        string[] RemoveKey = RemoveKeys.Split(',');
        for (int i = 0; i < RemoveKey.Length; i++)
        {
            QueryCollection.Remove(RemoveKey[i]);
        }
        for (int QueryIndex = 0; QueryIndex < QueryCollection.Count; QueryIndex++)
        {
            ReturnQuery = Query;
            Query = ReturnQuery + "&" + HttpUtility.UrlEncode(QueryCollection.Keys[QueryIndex]) + "=" + HttpUtility.UrlEncode(QueryCollection[QueryIndex]);
        }
        if (Query != null) { Query = Query.Substring(1); }
        return Query;
    }

    /// <summary>
    /// 去除网页中的所有HTML标签
    /// </summary>
    public static string RemoveHtml(string content)
    {
        // The pattern matches from each < to the next >, so <b>x</b> becomes x. A < with no later
        // > is left in place.
        string regexstr = @"<[^>]*>";
        return Regex.Replace(content, regexstr, string.Empty, RegexOptions.IgnoreCase);
    }

    public static int CurPageIndex()
    {
        // The page parameter is one-based and the result is zero-based: page=3 gives 2, and a
        // missing or empty value gives 0. A non-numeric value makes int.Parse throw.
        int index = 0;
        string page = HttpContext.Current.Request.QueryString["page"];
        if (string.IsNullOrEmpty(page)) page = "1";
        index = int.Parse(page) - 1;
        return index;
    }

    public static void BindControl(DataBoundControl ctrl, object source)
    {
        ctrl.DataSource = source;
        ctrl.DataBind();
    }

    /// <summary>
    /// Repeater and DataList do not derive from DataBoundControl, so the first overload cannot take
    /// them.
    /// </summary>
    public static void BindControl(Repeater ctrl, object source)
    {
        ctrl.DataSource = source;
        ctrl.DataBind();
    }

    public static void BindControl(DataList ctrl, object source)
    {
        ctrl.DataSource = source;
        ctrl.DataBind();
    }

    public static void AddFirstItem(DropDownList dropdownlist, string text, string value)
    {
        ListItem li = new ListItem(text, value);
        // ListItem equality compares both text and value, so calling this again with the same pair
        // leaves the list unchanged. An item with the same value but different text is still
        // inserted at the top.
        if (!dropdownlist.Items.Contains(li)) dropdownlist.Items.Insert(0, li);
    }

    public static void AddFirstItem(DropDownList dropdownlist, string text)
    {
        AddFirstItem(dropdownlist, text, "");
    }

    public static void AddFirstItem(DropDownList dropdownlist)
    {
        AddFirstItem(dropdownlist, "请选择", "");
    }

    /// <summary>True for a file name whose extension the web server runs as a page or handler.</summary>
    public static bool IsServerPage(string fileName)
    {
        // The extension is compared lower-cased, so Page.ASPX matches. A name with no extension
        // gives an empty string and returns false.
        return Array.IndexOf(new string[] { ".aspx", ".ashx", ".asmx", ".asax", ".ascx", ".axd", ".svc", ".rem", ".soap", ".master", ".config" }, Path.GetExtension(fileName).ToLower()) >= 0;
    }

    public static string SaveFile(FileUpload file, string path)
    {
        return SaveFile(file.PostedFile, path);
    }

    public static string SaveFile(HttpPostedFile postedfile, string path)
    {
        // A server-page extension makes the method return an empty string without saving.
        // Otherwise the stored name is a new GUID plus the original extension, so only the
        // client's extension is kept.
        string extension = Path.GetExtension(postedfile.FileName);
        if (IsServerPage(postedfile.FileName)) return string.Empty;
        string filename = Guid.NewGuid().ToString() + extension;
        // path is a virtual path mapped with Server.MapPath, and its folder is created on first
        // use.
        if (!Directory.Exists(HttpContext.Current.Server.MapPath(path)))
        {
            Directory.CreateDirectory(HttpContext.Current.Server.MapPath(path));
        }
        postedfile.SaveAs(HttpContext.Current.Server.MapPath(path + "/" + filename));
        // Only the bare file name is returned, so callers must join it with path themselves, for
        // example before passing it to DeleteFile.
        return filename;
    }

    public static void DeleteFile(string path)
    {
        // path is virtual, like the one given to SaveFile, and a missing file is skipped without
        // error.
        string fullpath = HttpContext.Current.Server.MapPath(path);
        if (File.Exists(fullpath))
        {
            File.Delete(fullpath);
        }
    }

    /// <summary>
    /// 发送Email
    /// </summary>
    /// <param name="MailFrom">发件箱</param>
    /// <param name="MailTo">收件箱</param>
    /// <param name="Bcc">密送</param>
    /// <param name="Subject">主题</param>
    /// <param name="Body">内容</param>
    /// <param name="Attach">附件</param>
    /// <param name="Smtp">stmp 服务器</param>
    /// <param name="Account">Email帐号</param>
    /// <param name="Password">Email密码</param>
    public static void SendMail(string MailFrom, string MailTo, MailAddressCollection Bcc, string Subject, string Body, string Attach, string Smtp, string Account, string Password)
    {
        // Every exception, such as a malformed address, a missing attachment file or an SMTP
        // failure, is caught and dropped, so callers get no signal of whether the mail was sent.
        try
        {
            MailMessage Mail = new MailMessage();
            Mail = new MailMessage(MailFrom, MailTo);
            Mail.IsBodyHtml = true;
            Mail.BodyEncoding = Encoding.Default;
            // A null Bcc collection adds no blind copies.
            if (Bcc != null)
            {
                foreach (MailAddress address in Bcc)
                {
                    Mail.Bcc.Add(address);
                }
            }
            Mail.Subject = Subject;
            Mail.Body = Body;
            if (!string.IsNullOrEmpty(Attach))
            {
                // Attach is a file path read by the Attachment constructor; a null or empty value
                // sends no attachment.
                Mail.Attachments.Add(new Attachment(Attach));
            }

            // The SMTP port is fixed at 25, and the given account and password are sent as network
            // credentials.
            SmtpClient SmtpMail = new SmtpClient(Smtp, 25);
            SmtpMail.Credentials=new NetworkCredential(Account,Password);  
            SmtpMail.Send(Mail);
        }
        catch (Exception)
        {

        }
    }
    #endregion

    /// <summary>
    /// 伪静态重写
    /// </summary>
    public static string UrlRewriteQuery(string strQuery)
    {
        // Turns a query string into a path fragment: id=5&page=2 gives -id-5-page-2. A part
        // without = gives -key- with an empty value, and empty parts from doubled & are skipped.
        // Only the text between the first and second = is kept as the value.
        string returnQuery = "";
        foreach (string querystring in strQuery.Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
        {
            string[] strArray = querystring.Split('=');
            returnQuery += "-" + strArray[0] + "-" + (strArray.Length > 1 ? strArray[1] : "");
        }
        return returnQuery;
    }

    /// <summary>
    /// 加载进度条
    /// </summary>
    public static void initJavascript()
    {
        // The user agent is lower-cased so the crawler checks below ignore case. A request with no
        // User-Agent header makes this line throw.
        string strUserAgent = HttpContext.Current.Request.UserAgent.ToLower();

        // The session flag alternates. A first browser request writes the loader, sets the flag
        // and ends the response with a script that reloads the same URL. The reload finds the
        // flag, clears it and lets the page render normally. Crawler user agents always take the
        // clearing branch.
        if (HttpContext.Current.Session["blog"] == null && !strUserAgent.Contains("bot") && !strUserAgent.Contains("spider") && !strUserAgent.Contains("slurp") && !strUserAgent.Contains("google") && !strUserAgent.Contains("baidu"))
        {
            string strScript = string.Empty;
            strScript += " <script language=JavaScript type=text/javascript>";
            // Every 20 ms the timer grows the progress element and slides it right. Once pos
            // passes 79 it shrinks the element, then restarts at 0.
            strScript += "var t_id = setInterval(animate,20);";
            strScript += "var pos=0;var dir=2;var len=0;";
            strScript += "function animate(){";
            strScript += "var elem = document.getElementById('progress');";
            strScript += "if(elem != null) {";
            strScript += "if (pos==0) len += dir;";
            strScript += "if (len>32 || pos>79) pos += dir;";
            strScript += "if (pos>79) len -= dir;";
            strScript += " if (pos>79 && len==0) pos=0;";
            strScript += "elem.style.left = pos;";
            strScript += "elem.style.width = len;";
            strScript += "}}";
            strScript += "</script>";
            strScript += "<style>";
            strScript += "#loader_container {text-align:center; position:fixed;_position:absolute; top:40%; width:100%; left: 0;}";
            strScript += "#loader {font-family:Tahoma, Helvetica, sans; font-size:11.5px; color:#000000; background-color:#FFFFFF; padding:10px 0 16px 0; margin:0 auto; display:block; width:130px; border:1px solid #5a667b; text-align:left; z-index:2;}";
            strScript += "#progress {height:5px; font-size:1px; width:1px; position:relative; top:1px; left:0px; background-color:#8894a8;}";
            strScript += "#loader_bg {background-color:#e4e7eb; position:relative; top:8px; left:8px; height:7px; width:113px; font-size:1px;}";
            strScript += "</style>";
            strScript += "<div id=loader_container>";
            strScript += "<div id=loader>";
            strScript += "<div align=center>页面正在加载中 ...</div>";
            strScript += "<div id=loader_bg><div id=progress> </div></div>";
            strScript += "</div></div>";

            HttpContext.Current.Session["blog"] = "loaded";

            // The URL is JavaScript-string-encoded because it sits inside single quotes in the
            // script. location.replace reloads without adding a history entry.
            HttpContext.Current.Response.Write(strScript + "<script>location.replace('" + HttpUtility.JavaScriptStringEncode(HttpContext.Current.Request.Url.ToString()) + "');</script>");
            HttpContext.Current.Response.Flush();
            HttpContext.Current.Response.End();
        }
        else
        {
            HttpContext.Current.Session["blog"] = null;
        }
    }

    #region 导出报表
    /// <summary>
    /// ExportReport passes the member name from ToString as the render format, so the names must
    /// match the renderer's format names exactly.
    /// </summary>
    public enum ExportType
    {
        PDF,
        Excel,
        Word
    }
    /// <summary>
    ///  提供一个导出的基本方法
    /// </summary>
    /// <param name="rpt">需要导出的报表控件</param>
    /// <param name="downloadName">要保存文件的名称</param>
    public static void ExportReport(ExportType extType, HttpContext context, ReportViewer rpt, string downloadName)
    {
        string[] streamids; Warning[] warnings;
        string mimeType, encoding, extension;
        //调用Render方法，将报表导出为3种格式PDF，Excel，Word
        byte[] bytes = rpt.LocalReport.Render(extType.ToString(), null, out mimeType, out encoding, out extension, out streamids, out warnings);
        // Buffering and clearing first discard any page output already queued, so the report bytes
        // make up the whole body.
        context.Response.Buffer = true;
        context.Response.Clear();
        //定义导出文件的mime类型
        context.Response.ContentType = mimeType;
        // The renderer's extension is appended after a dot, so a downloadName of report rendered
        // as PDF downloads as report.pdf.
        context.Response.AddHeader("content-disposition", "attachment; filename=" + HttpContext.Current.Server.UrlEncode(downloadName) + "." + extension);
        context.Response.BinaryWrite(bytes);
        context.Response.Flush();
        context.Response.End();
    }
    #endregion
}
