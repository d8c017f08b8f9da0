<Form>
  <XWSelectorEdit Name="areaname" />
  <DateEdit Name="dateStart" DataField="dateStart" />
  <DateEdit Name="dateEnd" DataField="dateEnd" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
