<Form>
  <RadioButton Name="dayRadio" Text="doChangeDay" />
  <NumberEdit Name="delayDay" />
  <RadioButton Name="dateRadio" Text="doChangeDate" />
  <DateEdit Name="delayDate" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
