<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <CheckBox Name="ifshowred" />
  <Button Name="__button1" Text="********************client***********************************" />
  <XWGrid Name="grid" />
  <Button Name="btnBill" Text="doShowBill" />
</Form>
