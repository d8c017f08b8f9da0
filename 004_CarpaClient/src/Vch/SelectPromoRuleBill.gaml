<Form>
  <DropDownEdit Name="PromoStylePtype" />
  <DropDownEdit Name="PromoStyleDiscount" />
  <CheckBoxList Name="BillState" />
  <CheckBoxList Name="ExecState" />
  <DateEdit Name="CreateDate1" />
  <DateEdit Name="CreateDate2" />
  <DateEdit Name="StartDate1" />
  <DateEdit Name="StartDate12" />
  <DateEdit Name="EndDate1" />
  <DateEdit Name="EndDate2" />
  <Button Name="__button1" Text="doQuery" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="doConfirm" />
</Form>
