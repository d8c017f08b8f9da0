<Form>
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <HiddenField Name="QtyUsed" />
  <Label Name="head" />
  <GraspXWSelectorEdit Name="PFullName" />
  <GraspXWSelectorEdit Name="PUserCode" />
  <NumberEdit Name="QtyGift" />
  <NumberEdit Name="QtyLimit" />
  <GraspDateEdit Name="DateBegin" />
  <GraspDateEdit Name="DateEnd" />
  <GraspMemoEdit Name="Comment" />
  <GraspXWPrintButton Name="XWPrint" />
  <ReportAction Name="PrintReport" />
  <GraspButton Name="BtnSave" Text="保存" />
  <GraspCancelButton Name="Close" />
</Form>
