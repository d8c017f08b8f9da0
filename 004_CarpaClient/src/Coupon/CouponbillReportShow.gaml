<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="vouchertype" DataField="vouchertype" />
  <cc:RFGrid Name="grid" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="查询" />
  <Button Name="btnCreateVoucher" Text="生成凭证" />
  <Button Name="btnCreateVoucherOneByOne" Text="逐张单据生成凭证" />
  <Button Name="btnRedWord" Text="红冲" />
  <Button Name="btnDelete" Text="删除" />
  <Button Name="btnModify" Text="修改" />
  <Button Name="btnPass" Text="过账" />
  <Button Name="btnShowBill" Text="修改" />
  <Button Name="selall" Text="全选" />
</Form>
