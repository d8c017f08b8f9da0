<Form>
  <Label Name="sfullname" DataField="sfullname" />
  <Label Name="fyear_fperiod" DataField="fyear_fperiod" />
  <Label Name="moneyfullname" />
  <Label Name="bankaccountname" DataField="bankaccountname" />
  <Label Name="bankaccountnumber" />
  <Label Name="atypefullname" DataField="atypefullname" />
  <XWGrid Name="grid" />
</Form>
