<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="新增按钮" />
  <Button Name="addbill" Text="dropdownbox_的下拉框" />
  <Button Name="Copyaddbill" Text="复制新增按钮" />
  <Button Name="__button2" Text="查看单据" />
  <Button Name="editbill" Text="修改按钮" />
  <Button Name="delbill" Text="删除按钮" />
  <Button Name="ReceiptAudi" Text="按钮_审核" />
  <Button Name="NoReceiptAudit" Text="按钮_反审核" />
  <Button Name="btnDisable" Text="按钮_禁用" />
  <Button Name="btnEnable" Text="按钮_启用" />
</Form>
