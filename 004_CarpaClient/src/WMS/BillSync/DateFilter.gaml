<Form>
  <DateEdit Name="startDate" />
  <DateEdit Name="endDate" />
  <SelectorEdit Name="sbillType" />
  <Button Name="btnOk" Text="doOk" />
</Form>
