<Form>
  <DropDownEdit Name="billtype" DataField="billtype" />
  <DateEdit Name="tstartdate" />
  <DateEdit Name="tenddate" />
  <XWSelectorEdit Name="etypeFullName" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
