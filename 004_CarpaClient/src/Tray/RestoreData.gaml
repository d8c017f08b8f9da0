<Form>
  <DropDownEdit Name="drpDatabase" />
  <Label Name="WebIsSpeLb" />
  <TextEdit Name="edFile" />
  <Button Name="btnedFolder" Text="DoBrowseForServerFile" />
  <Button Name="btnStartBachup" Text="DoReStore" />
  <CancelButton Name="btnClose" Text="DoClose" />
</Form>
