<Form>
  <HiddenField Name="szmessagetype" DataField="szmessagetype" />
  <HiddenField Name="szmessagertypeid" />
  <HiddenField Name="szFilteID" DataField="szFilteID" />
  <HiddenField Name="szFilteFullName" DataField="szFilteFullName" />
  <HiddenField Name="szContent" DataField="szContent" />
  <DropDownEdit Name="showTypeList" />
  <XWGrid Name="grid">
    <RowDeleteColumn Name="__卍grid卍rowDeleteColumn1" />
  </XWGrid>
  <Button Name="filterBtn" Text="DoFilter" />
</Form>
