<Form>
  <DateEdit Name="startDate" />
  <DateEdit Name="endDate" />
  <Button Name="btnOk" Text="doOk" />
</Form>
