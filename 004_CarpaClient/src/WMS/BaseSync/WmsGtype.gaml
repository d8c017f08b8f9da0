<Form xmlns:cc="CarpaClient.Controls">
  <cc:RFGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="btnSync" Text="同步" />
  <Button Name="btnDelSync" Text="删除同步数据" />
  <Button Name="btnShowAll" Text="显示全部" />
  <Button Name="btnShowNotUpload" Text="显示未上传" />
</Form>
