<Form>
  <DateEdit Name="billdate" />
  <TextEdit Name="billcode" />
  <XWSelectorEdit Name="etypeFullName" />
  <Button Name="__button1" Text="Confirming only ends the dialog with an OK result" />
</Form>
