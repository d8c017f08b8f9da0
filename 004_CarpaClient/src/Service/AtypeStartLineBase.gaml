<Form>
  <HiddenField Name="userCode" />
  <HiddenField Name="fullName" />
  <HiddenField Name="type" DataField="type" />
  <HiddenField Name="editStartEnabled" />
  <HPanel Name="stypePanel" />
  <TextLabel Name="stypename" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doEditStart" />
  <Button Name="__button2" Text="doQueryCond" />
</Form>
