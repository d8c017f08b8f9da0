<Form>
  <DateEdit Name="StartDate" />
  <DateEdit Name="EndDate" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
