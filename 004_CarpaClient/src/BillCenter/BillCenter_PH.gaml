<Form>
  <DropDownEdit Name="Filter1" />
  <DropDownEdit Name="Filter2" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <DropDownEdit Name="phid" />
  <XWSelectorEdit Name="Branch2" />
  <XWSelectorEdit Name="sKtype2" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sKtype" />
  <XWSelectorEdit Name="sVtype" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="edtInputNo1" />
  <TextEdit Name="edtBillNumber" />
  <TextEdit Name="edtSummary" />
  <TextEdit Name="edtMemo" />
  <TextEdit Name="edtcustField" />
  <XWSelectorEdit Name="edtInputNo2" DataField="edtInputNo2" />
  <XWSelectorEdit Name="edtInputNo3" DataField="edtInputNo3" />
  <XWSelectorEdit Name="edtInputNo4" DataField="edtInputNo4" />
  <XWSelectorEdit Name="edtInputNo5" DataField="edtInputNo5" />
  <Button Name="__button1" Text="按查询条件重刷数据" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="SelectedAll" />
  <Button Name="__button3" Text="DeSelectedAll" />
  <Button Name="__button4" Text="如果用户不是草稿创建者" />
  <Button Name="__button5" Text="单据转换" />
  <Button Name="__button6" Text="删除单据" />
  <Button Name="btnBatchSettled" Text="批量过账" />
  <Button Name="__button7" Text="复制单据" />
  <Button Name="__button8" Text="如果用户不是草稿创建者" />
  <Button Name="__button9" Text="红字反冲单据" />
  <Button Name="__button10" Text="修改单据的附加说明" />
  <Button Name="__button11" Text="修改单据的摘要" />
  <Button Name="__button12" Text="复制单据" />
  <Button Name="__button13" Text="批量生成单据" />
  <TextEdit Name="InputValue" DataField="InputValue" />
</Form>
