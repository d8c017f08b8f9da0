<Form>
  <DateEdit Name="BeginDate" DataField="BeginDate" />
  <DateEdit Name="EndDate" DataField="EndDate" />
  <TextEdit Name="txtContent" />
  <DropDownEdit Name="ReadState" />
  <Button Name="__button1" Text="doQuery" />
  <XWGrid Name="gridOperators" />
  <XWGrid Name="gridMessages" />
</Form>
