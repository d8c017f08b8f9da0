<Form>
  <HiddenField Name="mode" />
  <HPanel Name="BranchGroup" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="sKtype" />
  <RadioButtonList Name="__radioButtonList1" />
  <NumberEdit Name="salenum" />
  <RadioButtonList Name="changeSalePercentname" />
  <Button Name="__button1" Text="查询" />
  <XWGrid Name="grid" />
  <Button Name="btnCSMx" Text="查看出售明细" />
  <Button Name="btnMx" Text="查看明细" />
  <XWSelectorEdit Name="Branch" DataField="Branch" />
  <RadioButtonList Name="BranchType" DataField="BranchType" />
</Form>
