<Form>
  <VPanel Name="vSalePlanHead" />
  <DateEdit Name="inputdate" />
  <DropDownEdit Name="priceType" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="inputName" />
  <RadioButtonList Name="DateTimeType" />
  <CheckBoxList Name="WeekDays" />
  <HPanel Name="setmonth" />
  <RadioButton Name="MonthDay" />
  <DropDownEdit Name="MonthDaySelect" />
  <RadioButton Name="MonthWeek" />
  <DropDownEdit Name="MonthWeekSelect" />
  <DropDownEdit Name="MonthWeekDaySelect" />
  <VPanel Name="condition" />
</Form>
