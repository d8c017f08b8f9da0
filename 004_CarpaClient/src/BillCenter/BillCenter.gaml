<Form>
  <DropDownEdit Name="Filter1" />
  <DropDownEdit Name="Filter2" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="Branch" />
  <DropDownEdit Name="phid" />
  <XWSelectorEdit Name="sKtype" />
  <XWSelectorEdit Name="sBtype" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="edtInputNo1" />
  <XWSelectorEdit Name="sVtype" />
  <TextEdit Name="edtBillNumber" />
  <TextEdit Name="edtSummary" />
  <TextEdit Name="edtMemo" />
  <TextEdit Name="edtcustField" />
  <XWSelectorEdit Name="edtInputNo2" DataField="edtInputNo2" />
  <XWSelectorEdit Name="edtInputNo3" DataField="edtInputNo3" />
  <XWSelectorEdit Name="edtInputNo4" DataField="edtInputNo4" />
  <XWSelectorEdit Name="edtInputNo5" DataField="edtInputNo5" />
  <Button Name="__button1" Text="绑定的事件处理方法" />
  <XWGrid Name="grid">
    <Column DataField="total" />
    <Column DataField="PrintNum" />
  </XWGrid>
  <Button Name="__button2" Text="全选" />
  <Button Name="__button3" Text="全不选" />
  <Button Name="__button4" Text="修改或查看单据" />
  <Button Name="__button5" Text="单据转换" />
  <Button Name="__button6" Text="删除" />
  <Button Name="btnBatchSettled" Text="批量过账" />
  <Button Name="__button7" Text="复制" />
  <Button Name="__button8" Text="修改或查看单据" />
  <Button Name="__button9" Text="红冲" />
  <Button Name="__button10" Text="修改附加说明" />
  <Button Name="__button11" Text="修改摘要" />
  <Button Name="__button12" Text="复制" />
  <Button Name="__button13" Text="批量制单" />
  <TextEdit Name="InputValue" DataField="InputValue" />
</Form>
