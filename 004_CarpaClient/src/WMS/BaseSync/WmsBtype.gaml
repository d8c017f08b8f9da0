<Form xmlns:cc="CarpaClient.Controls">
  <cc:RFGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="btnSync" Text="doSync" />
  <Button Name="btnDelSync" Text="doDelSync" />
  <Button Name="btnShowAll" Text="doShowAll" />
  <Button Name="btnShowNotUpload" Text="doShowNotUpload" />
</Form>
