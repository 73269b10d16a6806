/*
 * XML root that saves an InflowOutflowAccount together with a FromDate to ToDate range.
 * XmlSerializer uses the parameterless constructor, and the other constructor truncates both dates
 * to midnight.
 */
using System;
using System.Xml.Serialization;
using CashCalc.Base;

namespace CashCalc
{
    [XmlRoot("CashCalc")]
    public class XmlCashCalc
    {
        public XmlCashCalc()
        {
        }

        public XmlCashCalc(InflowOutflowAccount inflowOutflowAccount, DateTime fromDate, DateTime toDate)
        {
            this.InflowOutflowAccount = inflowOutflowAccount;
            this.FromDate = fromDate.Date;
            this.ToDate = toDate.Date;
        }

        public InflowOutflowAccount InflowOutflowAccount { get; set; }

        public DateTime FromDate { get; set; }

        public DateTime ToDate { get; set; }
    }
}
