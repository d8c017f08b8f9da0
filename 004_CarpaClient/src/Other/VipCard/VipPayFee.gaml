<Form>
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <HiddenField Name="CardId" />
  <HiddenField Name="WxMchid" />
  <Label Name="Cardno" />
  <Label Name="PayDate" />
  <Label Name="CurSave" />
  <Label Name="HolderName" />
  <GraspXWSelectorEdit Name="Etype" />
  <Label Name="AfterSave" />
  <Label Name="ChargeTotal" />
  <GraspNumberEdit Name="PayTotal" DataField="PayTotal" />
  <GraspXWSelectorEdit Name="PayAccount" />
  <GraspNumberEdit Name="YhTotal" />
  <GraspXWSelectorEdit Name="YhAccount" />
  <GraspMemoEdit Name="Comment" />
  <GraspXWPrintButton Name="XWPrint" />
  <ReportAction Name="PrintReport" />
  <GraspOkButton Name="__graspOkButton1" Text="DoOK" />
</Form>
