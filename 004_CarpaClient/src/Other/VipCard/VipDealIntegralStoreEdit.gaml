<Form>
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <HiddenField Name="CardId" />
  <HiddenField Name="PageStatus" />
  <TextEdit Name="Cardno" />
  <TextEdit Name="CardTypeName" />
  <TextEdit Name="HolderName" />
  <TextEdit Name="HolderID" />
  <TextEdit Name="HolderTel" />
  <NumberEdit Name="NowIntegralQty" />
  <NumberEdit Name="CanUsed" />
  <Image Name="ImagePhoto" />
  <Label Name="Hint" />
  <Label Name="CurSave" />
  <GraspXWSelectorEdit Name="Etype" />
  <NumberEdit Name="DealIntegral" />
  <Label Name="IntegralLast" />
  <Label Name="DealDate" />
  <Label Name="DealStore" />
  <Label Name="StoreLast" />
  <MemoEdit Name="Coment" />
  <GraspButton Name="Help" Text="帮助" />
  <GraspXWPrintButton Name="XWPrint" />
  <ReportAction Name="PrintReport" />
  <GraspOkButton Name="__graspOkButton1" Text="打印按钮是按钮是确定保存的作用" />
  <GraspCancelButton Name="__graspCancelButton1" Text="DoCancle" />
</Form>
