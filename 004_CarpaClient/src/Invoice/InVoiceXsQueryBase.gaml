<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="type" DataField="type" />
  <TextLabel Name="stype" DataField="stype" />
  <cc:RFGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="btnConfig" Text="doInput" />
  <Button Name="doEdit" Text="修改已过账发票" />
  <Button Name="btnDelBill" Text="删除选中的发票" />
  <Button Name="__button1" Text="doShowBill" />
  <Button Name="btnPass" Text="批量过账" />
  <Button Name="btnRedWord" Text="红字反冲" />
  <Button Name="btnCreateVoucher" Text="汇总生成凭证" />
  <Button Name="btnCreateVoucherOneByOne" Text="逐单生成凭证" />
  <Button Name="btnModifyBill" Text="全面修改已过账单据" />
</Form>
