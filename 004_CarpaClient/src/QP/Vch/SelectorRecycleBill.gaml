<Form>
  <HiddenField Name="hdnBillType" />
  <DateEdit Name="startDate" />
  <DateEdit Name="endDate" />
  <Button Name="btnQuery" Text="doQuery" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
