<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <DateEdit Name="Jstartdate" />
  <DateEdit Name="Jenddate" />
  <CheckBox Name="inflag" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sKtype" />
  <XWSelectorEdit Name="sBtype" />
  <XWSelectorEdit Name="Employee" />
  <CheckBox Name="ShowCompleted" />
  <XWSelectorEdit Name="sVtype" />
  <DropDownEdit Name="Filter" />
  <DropDownEdit Name="DataType" />
  <TextEdit Name="edtSummary" />
  <TextEdit Name="edtMemo" />
  <Button Name="__button1" Text="查询数据" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="新建单据" />
  <Button Name="__button3" Text="在线应用表格-查看单据" />
  <Button Name="__button4" Text="查看单据" />
  <Button Name="__button5" Text="删除选中单据" />
  <Button Name="__button6" Text="复制单据" />
  <Button Name="__button7" Text="改单" />
  <Button Name="__button8" Text="订单单据合并" />
  <Button Name="__button9" Text="强制完成" />
  <Button Name="__button10" Text="查看明细" />
</Form>
