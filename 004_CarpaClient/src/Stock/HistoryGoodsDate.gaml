<Form>
  <DateEdit Name="deHistoryDate" />
  <Button Name="btnOK" Text="doOK" />
</Form>
