<Form xmlns:cc="CarpaClient.Controls">
  <cc:TreeGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="View" Text="Opens the editor read-only" />
  <Button Name="Add" Text="商品类别-添加按钮" />
  <Button Name="Modi" Text="Opens the editor in modify mode" />
  <Button Name="Delete" Text="doDelete" />
  <Button Name="ShowCurrent" Text="Expands one level of the selected collapsed category through a TreeExpand state refresh" />
  <Button Name="ShowAll" Text="Same as doOpenCur but with expandall set" />
  <Button Name="Import" Text="doImport" />
</Form>
