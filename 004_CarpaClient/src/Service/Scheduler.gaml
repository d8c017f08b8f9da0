<Form>
  <Label Name="SchedulerId" DataField="SchedulerId" />
  <DateEdit Name="scheduletime" />
  <Label Name="weekDay" />
  <Label Name="createEtype" />
  <SelectorEdit Name="toEtype" />
  <TextEdit Name="title" />
  <MemoEdit Name="content" />
  <Button Name="doOk" Text="doOk" />
</Form>
