using CarpaClient.Other;
using Galbenia.Windows.Controls;
using Xunit;

namespace Tests.Client.Other
{
    /// <summary>
    /// A caption the user gives a field is saved as its category and its offset in it
    /// (BaseTypeModifyAction.SaveOneFieldDisplayCaption) and read back onto the field from the two
    /// (BaseTypeHelp.IniBaseType).
    /// </summary>
    public class BaseTypeHelpTests
    {
        [Fact]
        public void ACategoryAndOffsetLeadBackToTheirField()
        {
            foreach (FieldsList field in new[] { FieldsList.pusercode, FieldsList.agContract, FieldsList.agGoods, FieldsList.agLoadPlace })
            {
                BasicType category = BaseTypeHelp.GetBasicTypeByField(field);
                Assert.Equal(field, BaseTypeHelp.GetOffSetOrFieldsList((int)category, BaseTypeHelp.GetOffSetOrFieldsList(field)));
            }
        }

        [Fact]
        public void EachCategoryBeginsWithItsFirstField()
        {
            Assert.Equal(BasicType.agBTContract, BaseTypeHelp.GetBasicTypeByField(FieldsList.agContract));
            Assert.Equal(BasicType.agBTPartner, BaseTypeHelp.GetBasicTypeByField(FieldsList.agSupCustomer));
            Assert.Equal(BasicType.agBTExtend3, BaseTypeHelp.GetBasicTypeByField(FieldsList.agExtendField3));
            Assert.Equal(BasicType.agBTVSF, BaseTypeHelp.GetBasicTypeByField(FieldsList.agPartnerName));
            Assert.Equal(FieldsList.agSupCustomer, BaseTypeHelp.GetBeginFieldList(BasicType.agBTPartner));
            // the fields taken from VSF are VSF's, whatever range they stand in
            Assert.True(BaseTypeHelp.IsVsfField(FieldsList.agTransAmount));
            Assert.False(BaseTypeHelp.IsVsfField(FieldsList.agGoods));
        }
    }
}
