<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doInput" />
  <Button Name="addbill" Text="新增单据" />
  <Button Name="Copyaddbill" Text="复制提成规则" />
  <Button Name="__button2" Text="doShowBill" />
  <Button Name="editbill" Text="修改单据" />
  <Button Name="delbill" Text="删除单据" />
  <Button Name="ReceiptAudi" Text="审核提成规则" />
  <Button Name="NoReceiptAudit" Text="反审核提成规则" />
  <Button Name="btnDisable" Text="禁用提成规则" />
  <Button Name="btnEnable" Text="启用提成规则" />
</Form>
