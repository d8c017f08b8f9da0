<Form>
  <XWSelectorEdit Name="stypeFullName" />
  <TextLabel Name="stypeState" />
  <Button Name="__button1" Text="doConvertMonthProc" />
  <Button Name="MonthProc" Text="doMonthProc" />
</Form>
