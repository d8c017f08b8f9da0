<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <CheckBox Name="ifshowred" />
  <Button Name="__button1" Text="统计按钮" />
  <XWGrid Name="grid" />
  <Button Name="btnBill" Text="查看单据详情" />
</Form>
