/*
 * Inquiry search over InqueryDA that normalises its string filters before passing them to the data
 * layer.
 */
using System;
using Entity;
using AgileBasic;
using System.Data;

namespace Bussiness
{
    public class InqueryBC : BussinessBase<DataAccess.InqueryDA>
    {
        public InqueryBC()
            : base(new DataAccess.InqueryDA())
        { }

        public DataTable Get(int userId, string CustomerID, string title, string InqueryPerson, string Status,
                    string InqueryWay, string ContactWay, string Type, string InqueryTimeFrom, string InqueryTimeTo)
        {
            // Each filter equal to the empty string becomes null, while null and non-empty values
            // pass through as they are. For example, Status "" is sent as null and Status "2" as
            // "2"; userId is an int and is passed unchanged.
            return DataAccess.Get(userId, CustomerID==string.Empty ? null : CustomerID,
                                 title == string.Empty ? null : title,
                                 InqueryPerson == string.Empty ? null : InqueryPerson,
                                 Status == string.Empty ? null : Status,
                                 InqueryWay == string.Empty ? null : InqueryWay,
                                 ContactWay == string.Empty ? null : ContactWay,
                                 Type == string.Empty ? null : Type,
                                 InqueryTimeFrom == string.Empty ? null : InqueryTimeFrom,
                                 InqueryTimeTo == string.Empty ? null : InqueryTimeTo);
        }
    }
}
