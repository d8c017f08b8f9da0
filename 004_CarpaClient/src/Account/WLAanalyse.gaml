<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sBtype" />
  <DropDownEdit Name="Filter" />
  <CheckBox Name="includeYS" DataField="includeYS" />
  <CheckBox Name="includeYF" DataField="includeYF" />
  <Button Name="__button1" Text="显示数据" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="单位设置" />
  <Button Name="__button3" Text="单据明细" />
  <Button Name="__button4" Text="对账" />
</Form>
