/*
 * Provides the contact search and the contact deletability check on top of stored procedures.
 * SearchLinkMan turns each blank filter into DBNull.Value and converts some filters to typed
 * values before calling P_LinkMan_Search. CanDel reads a single value from P_CanDeleteLinkMan. No
 * state is kept between calls.
 */
using System;
using AgileBasic;
using Entity;
using System.Data;
using System.Data.SqlClient;

namespace DataAccess
{
    public class LinkManDA : DataAccessBase
    {
        public DataTable SearchLinkMan(int userId, string customerId, string gender, string status, string isPrimary, string capacity, string relationship, string importance, string power, string birthdayFrom, string birthdayTo, string keyword, string keywordValue)
        {
            // The user id is an int, so it has no blank case and is always sent.
            SqlParameter p1 = new SqlParameter();
            p1 = new SqlParameter("@user", userId);

            // Every remaining filter follows one rule. A string that is empty after Trim becomes
            // DBNull.Value; otherwise the original untrimmed text, or its parsed value, is sent.
            // For example, customerId "  " becomes DBNull, while " 12" is sent as " 12". A null
            // argument makes Trim throw NullReferenceException, so unused filters must be passed
            // as empty strings.
            SqlParameter p2 = new SqlParameter();
            if (customerId.Trim() == string.Empty)
            {
                p2 = new SqlParameter("@CustomerID", DBNull.Value);
            }
            else
            {
                p2 = new SqlParameter("@CustomerID", customerId);
            }

            SqlParameter p3 = new SqlParameter();
            if (gender.Trim() == string.Empty)
            {
                p3 = new SqlParameter("@Gender", DBNull.Value);
            }
            else
            {
                // Gender is parsed with bool.Parse, which accepts "true" or "false" in any letter
                // case, with surrounding whitespace allowed. Values such as "1", "0" or "male"
                // throw FormatException before the database is reached.
                p3 = new SqlParameter("@Gender", bool.Parse(gender));
            }

            SqlParameter p4 = new SqlParameter();
            if (status.Trim() == string.Empty)
            {
                p4 = new SqlParameter("@Status", DBNull.Value);
            }
            else
            {
                // Status must parse as an int. For example, "2" is sent as the number 2, while
                // "2.5" or "abc" throw FormatException.
                p4 = new SqlParameter("@Status", int.Parse(status));
            }

            SqlParameter p5 = new SqlParameter();
            if (isPrimary.Trim() == string.Empty)
            {
                p5 = new SqlParameter("@IsPrimary", DBNull.Value);
            }
            else
            {
                // IsPrimary follows the same bool.Parse rule as Gender.
                p5 = new SqlParameter("@IsPrimary", bool.Parse(isPrimary));
            }

            SqlParameter p6 = new SqlParameter();
            if (capacity.Trim() == string.Empty)
            {
                p6 = new SqlParameter("@Capacity", DBNull.Value);
            }
            else
            {
                p6 = new SqlParameter("@Capacity", capacity);
            }

            SqlParameter p7 = new SqlParameter();
            if (relationship.Trim() == string.Empty)
            {
                p7 = new SqlParameter("@Relationship", DBNull.Value);
            }
            else
            {
                p7 = new SqlParameter("@Relationship", relationship);
            }

            SqlParameter p8 = new SqlParameter();
            if (importance.Trim() == string.Empty)
            {
                p8 = new SqlParameter("@Importance", DBNull.Value);
            }
            else
            {
                p8 = new SqlParameter("@Importance", importance);
            }

            SqlParameter p9 = new SqlParameter();
            if (power.Trim() == string.Empty)
            {
                p9 = new SqlParameter("@Power", DBNull.Value);
            }
            else
            {
                p9 = new SqlParameter("@Power", power);
            }

            SqlParameter p10 = new SqlParameter();
            // The birthday bounds stay strings here, so the procedure receives the text as typed
            // rather than a DateTime.
            if (birthdayFrom.Trim() == string.Empty)
            {
                p10 = new SqlParameter("@BirthdayFrom", DBNull.Value);
            }
            else
            {
                p10 = new SqlParameter("@BirthdayFrom", birthdayFrom);
            }

            SqlParameter p11 = new SqlParameter();
            if (birthdayTo.Trim() == string.Empty)
            {
                p11 = new SqlParameter("@BirthdayTo", DBNull.Value);
            }
            else
            {
                p11 = new SqlParameter("@BirthdayTo", birthdayTo);
            }

            SqlParameter p12 = new SqlParameter();
            if (keyword.Trim() == string.Empty)
            {
                p12 = new SqlParameter("@keyword", DBNull.Value);
            }
            else
            {
                p12 = new SqlParameter("@keyword", keyword);
            }

            SqlParameter p13 = new SqlParameter();
            if (keywordValue.Trim() == string.Empty)
            {
                p13 = new SqlParameter("@keywordVal", DBNull.Value);
            }
            else
            {
                p13 = new SqlParameter("@keywordVal", keywordValue);
            }

            // All thirteen parameters go to P_LinkMan_Search together. If it returns no result
            // set, an empty DataTable is returned instead of null.
            DataSet ds = this.ExecuteDataSet("P_LinkMan_Search",
                new SqlParameter[]{p1,p2,p3,p4,p5,p6,p7,p8,p9,p10,p11,p12,p13});

            if (ds.Tables.Count > 0)
            {
                return ds.Tables[0];
            }
            else
            {
                return new DataTable();
            }
        }

        public bool CanDel(string Id)
        {
            SqlParameter[] p ={
                                 new SqlParameter("@Linkman",Id)
                             };
            DataTable dt = GetTable(CommandType.StoredProcedure, "[P_CanDeleteLinkMan]", p);
            // Returns true only when the first cell of the returned table reads "0". An empty
            // table makes Rows[0] throw IndexOutOfRangeException.
            return dt.Rows[0][0].ToString() == "0";

        }

    }
} 
