/*
 * Stores an encrypted start time in a Dictionary entry's Description and later checks whether one
 * day has passed since then. SetBeginTime writes the time, IsSetBeginTime reports whether a
 * Description exists, and IsExpired decrypts it and compares it with now.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgileBasic;

namespace DataAccess
{
    public class TimeLimit : DataAccessBase
    {
        public bool IsSetBeginTime(int intDId) {
            bool flag;
            // Single throws unless exactly one entry has this Id, and nothing here catches that.
            Entity.Dictionary dic = new Entity.Dictionary().GetAll().Where(item => item.Id == intDId).Single();
            if (!string.IsNullOrEmpty(dic.Description))
            {
                flag = true;
            }
            else {
                flag = false;
            }
            return flag;
        }
        public void SetBeginTime(int intDId) {
            Entity.Dictionary dic = new Entity.Dictionary().GetEntity(intDId);
            // Encrypts with the same key that IsExpired decrypts with, so the two must match.
            dic.Description = PubFunc.Encrypt(DateTime.Now.ToString(), "ENCRYPTION_KEY_PLACEHOLDER");
            dic.Update();
        }
        public bool IsExpired(int intDId) {
            bool flag;
            try
            {
                Entity.Dictionary dic = new Entity.Dictionary().GetAll().Where(item => item.Id == intDId).Single();
                string a = PubFunc.Decrypt(dic.Description, "ENCRYPTION_KEY_PLACEHOLDER");
                DateTime b = Convert.ToDateTime(a);
                // True while within one day of the stored time, e.g. stored Monday 10:00 stays
                // true until Tuesday 10:00.
                if (b.AddDays(1) < DateTime.Now)
                {
                    flag = false;
                }
                else
                {
                    flag = true;
                }
            }
            catch
            {
                // Any failure, such as an empty Description, failed decryption or an unparsable
                // date, yields false.
                flag = false;
            }

            return flag;
        }
    }
}
