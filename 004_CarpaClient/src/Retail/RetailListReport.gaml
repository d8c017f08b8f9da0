<Form>
  <HPanel Name="RetailListReportTitle" />
  <Label Name="ReportTitle" />
  <HPanel Name="BranchGroup" />
  <DateEdit Name="startDate" />
  <DateEdit Name="endDate" />
  <XWSelectorEdit Name="sKtype" />
  <DropDownEdit Name="Filter" />
  <XWSelectorEdit Name="sBtype" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="sOPtype" />
  <XWSelectorEdit Name="sOCtype" />
  <XWSelectorEdit Name="sOParenttype" />
  <XWSelectorEdit Name="sOChildtype" />
  <Button Name="__button1" Text="doQuery" />
  <XWGrid Name="grid" />
  <Button Name="btn" Text="doShowBill" />
  <XWSelectorEdit Name="Branch" DataField="Branch" />
  <RadioButtonList Name="BranchType" DataField="BranchType" />
</Form>
