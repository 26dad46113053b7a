using System;

// Field rules that the form models declare for the page's text boxes. The plain views of this app
// render ordinary inputs and read none of them; they are kept so the models carry their rules.
namespace Utility.Core.Util
{
    [AttributeUsage(AttributeTargets.Property)]
    public class cTextboxFilterAttribute : Attribute
    {
        public enum FilterType { Numbers, DecimalNumbers }

        public cTextboxFilterAttribute(FilterType filterType) { }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class cTextBoxMaxlengthAttribute : Attribute
    {
        public enum MaxLengthType { AccountNo, Amount, Date, Email, FleetExpirationYear, InvoiceNo }

        public cTextBoxMaxlengthAttribute(int maxLength) { }

        public cTextBoxMaxlengthAttribute(MaxLengthType maxLengthType) { }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class cRangeAttribute : Attribute
    {
        public enum RangeType { AccountNo, Date, FleetExpirationYear, SupplementNo }

        public cRangeAttribute(RangeType rangeType) { }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class cTextBoxMaskAttribute : Attribute
    {
        public enum PatternType { Phone, Date, Fax }

        public cTextBoxMaskAttribute(PatternType patternType) { }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class cTextBoxMaskLengthValidatorAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property)]
    public class cIsDateInFormatValidatorAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property)]
    public class cIsCurrentOrPastDateValidatorAttribute : Attribute { }
}
