<Form>
  <TextEdit Name="txtEntryCode" />
  <RadioButtonList Name="rblQueryType" />
  <Button Name="btnSearch" Text="doSearch" />
  <XWGrid Name="grid" />
</Form>
