<Form>
  <HiddenField Name="requestbillnumberid" />
  <HiddenField Name="requestbillid" />
  <HiddenField Name="flag" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <Button Name="__button1" Text="应该确定按钮" />
</Form>
