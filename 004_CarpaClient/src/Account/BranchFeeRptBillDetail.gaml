<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <CheckBox Name="ifshowred" />
  <Button Name="__button1" Text="统计" />
  <XWGrid Name="grid" />
  <Button Name="btnBill" Text="查看账单" />
</Form>
