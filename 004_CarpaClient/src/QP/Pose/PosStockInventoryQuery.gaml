<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <DropDownEdit Name="DrpBillType" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
