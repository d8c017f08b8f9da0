<Form>
  <TextEdit Name="companyname" />
  <TextEdit Name="bizlinecensecode" />
  <TextEdit Name="contactname" />
  <TextEdit Name="contactnum" />
  <TextEdit Name="contactemail" />
  <TextEdit Name="contactaddr" />
  <Button Name="doSubmit" Text="doSubmit" />
</Form>
