/*
 * Wraps one Account so XmlSerializer can write and read it by its concrete type.
 */
using System;
using System.Xml.Serialization;

namespace CashCalc.Base
{
    [Serializable]
    [XmlRoot("Account")]
    public sealed class XmlAccount
    {
        public XmlAccount()
        {
        }

        public XmlAccount(Account account)
        {
            this.Account = account;
        }

        /// <summary>
        /// Each listed type gets its own element name, so the runtime subclass is written and
        /// recreated on reading; an Account subclass not named here cannot be serialized through
        /// this property.
        /// </summary>
        [XmlElement(Type=typeof(WeekAccount))]
        [XmlElement(Type=typeof(EveryNthMonthAccount))]
        [XmlElement(Type=typeof(CheckBoxAccount))]
        [XmlElement(Type=typeof(CompositeAccount))]
        [XmlElement(Type=typeof(ConstantAccount))]
        [XmlElement(Type=typeof(ContinuousMonthAccount))]
        [XmlElement(Type=typeof(EveryNthDayAccount))]
        public Account Account { get; set; }
    }
}
