/*
 * Member record parsed from the service's JSON. Only the ID, group, code, name, type, phone and
 * email fields reach the database.
 */
using System;

namespace ClassLibRalteVia
{
    public class clsMemberRalteVia
    {
        public int iMemberID;
        public int iMemberGroupID;
        public string szMemberCode;
        public string szMemberName;
        public string szCompanyName;
        public string szMemberType;
        public string szMemberPhone;
        public string szMemberEmail;
        public DateTime dtMemberAssignDate;
        public DateTime dtMemberExpireDate;
        public decimal fMemberTotalPoint;
    }
}
