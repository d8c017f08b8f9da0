<Form>
  <HiddenField Name="ifcostlimit" />
  <TextLabel Name="ptypefullname" DataField="ptypefullname" />
  <TextLabel Name="pttypefullname" DataField="pttypefullname" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="btnPre" Text="doSelPType" />
</Form>
