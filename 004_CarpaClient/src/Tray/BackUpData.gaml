<Form>
  <DropDownEdit Name="drpDatabase" />
  <Label Name="WebIsSpeLb" />
  <TextEdit Name="edFolder" />
  <Button Name="btnedFolder" Text="DoBrowseForServerFolder" />
  <Button Name="btnStartBachup" Text="Validation runs before any server call" />
  <CancelButton Name="btnClose" />
</Form>
