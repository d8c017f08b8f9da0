<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="Branch1" />
  <XWSelectorEdit Name="sKtype1" />
  <DropDownEdit Name="phid" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="sBtype" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="Branch2" />
  <XWSelectorEdit Name="sKtype2" />
  <DropDownEdit Name="price" />
  <Button Name="__button1" Text="查询按钮" />
  <XWGrid Name="grid">
    <Column DataField="total1" />
    <Column DataField="total2" />
    <Column DataField="total3" />
    <Column DataField="qty1" />
  </XWGrid>
  <Button Name="__button2" Text="汇总列表" />
  <Button Name="__button3" Text="详细列表" />
</Form>
