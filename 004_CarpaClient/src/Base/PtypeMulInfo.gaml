<Form>
  <HiddenField Name="enableEdit" />
  <HiddenField Name="parid" />
  <HiddenField Name="inicanmodify" />
  <HiddenField Name="operaterid" />
  <HiddenField Name="Custom" />
  <HiddenField Name="ptypeid" />
  <XWGrid Name="grid">
    <Column DataField="presaleprice1" />
    <Column DataField="presaleprice2" />
    <Column DataField="presaleprice3" />
    <Column DataField="presaleprice4" />
    <Column DataField="presaleprice5" />
    <Column DataField="presaleprice6" />
    <Column DataField="presaleprice7" />
    <Column DataField="presaleprice8" />
    <Column DataField="presaleprice9" />
    <Column DataField="presaleprice10" />
    <Column DataField="prebuyprice1" />
    <Column DataField="prebuyprice2" />
    <Column DataField="prebuyprice3" />
    <Column DataField="prebuyprice4" />
    <Column DataField="prebuyprice5" />
    <Column DataField="topbuyprice" />
    <Column DataField="retailprice" />
    <Column DataField="topsaleprice" />
    <Column DataField="lowsaleprice" />
    <Column DataField="typeid" />
  </XWGrid>
  <Button Name="__button1" Text="Opens the condition dialog seeded with the current query values plus flag=1" />
</Form>
