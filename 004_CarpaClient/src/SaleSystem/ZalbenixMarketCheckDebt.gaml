<Form>
  <CheckBox Name="IsDateEnable" Text="DoChange" />
  <DateEdit Name="CQDate" />
  <Button Name="__button1" Text="doStat" />
  <XWGrid Name="grid" />
  <Button Name="btnVeiw" Text="doShowVeiw" />
</Form>
