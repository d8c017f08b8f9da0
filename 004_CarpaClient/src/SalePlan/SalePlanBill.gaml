<Form>
  <HPanel Name="SalePlanBill" />
  <Label Name="BillTitle" />
  <TextEdit Name="nstartdate" />
  <TextEdit Name="nenddate" />
  <TextEdit Name="__textEdit1" />
  <DateEdit Name="nbilldate" />
  <DropDownEdit Name="nplanname" />
  <XWSelectorEdit Name="nmakeetypeid" />
  <XWGrid Name="Grid">
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn1" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn2" />
    <Column DataField="branchcol" />
    <Column DataField="etypecol" />
    <Column DataField="countcol" />
  </XWGrid>
  <Button Name="__button1" Text="保存" />
  <Button Name="__button2" Text="保存并审核" />
</Form>
