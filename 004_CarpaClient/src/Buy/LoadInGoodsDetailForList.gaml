<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sKtype" />
  <DropDownEdit Name="Filter" />
  <XWSelectorEdit Name="sVtype" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="sBtype" />
  <Button Name="__button1" Text="显示所有的订货明细数据" />
  <XWGrid Name="InGoodsDetailGrid" />
  <Button Name="__button2" Text="根据选中的记录查询单据" />
</Form>
