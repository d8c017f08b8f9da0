<Form>
  <HiddenField Name="hStartDate" />
  <HiddenField Name="hEndDate" />
  <Label Name="lastEnd" DataField="lastEnd" />
  <Label Name="startDate" DataField="startDate" />
  <DateEdit Name="endDate" DataField="endDate" />
  <TextEdit Name="monthName" DataField="monthName" />
  <XWSelectorEdit Name="SType" />
  <Button Name="__button1" Text="doConfirm" />
  <Button Name="BackDele" Text="doDelete" />
  <XWGrid Name="grid">
    <Column DataField="sfullname" />
  </XWGrid>
</Form>
