<Form xmlns:cc="CarpaClient.Controls">
  <cc:RFGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="btnSync" Text="数据同步" />
  <Button Name="btnDelSync" Text="删除" />
  <Button Name="btnShowAll" Text="显示全部" />
  <Button Name="btnShowNotUpload" Text="显示未上传" />
</Form>
