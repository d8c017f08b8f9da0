<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <Label Name="CurrQty" />
  <CheckBox Name="ifshowred" />
  <Button Name="__button1" Text="统计按钮" />
  <XWGrid Name="grid" />
  <Button Name="btnBill" Text="Opens the source document for the selected row" />
</Form>
