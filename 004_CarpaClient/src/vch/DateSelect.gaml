<Form>
  <RadioButtonList Name="rblDateLimit" />
  <HPanel Name="customTime" />
  <DateEdit Name="dtStartDate" />
  <DateEdit Name="dtEndDate" />
  <OkButton Name="__okButton1" Text="btnOK" />
</Form>
