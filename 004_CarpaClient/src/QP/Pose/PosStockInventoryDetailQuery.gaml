<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <DropDownEdit Name="DrpBillType" />
  <Button Name="__button1" Text="The checkbox value of the bill type dropdown is added by hand because SaveData does not" />
</Form>
