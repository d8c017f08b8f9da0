<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="sendBranch" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sKtype" />
  <XWSelectorEdit Name="sPtype" />
  <DropDownEdit Name="drftState" />
  <DropDownEdit Name="cmbDisplayMode" />
  <DropDownEdit Name="Opid1" DataField="Opid1" />
  <DropDownEdit Name="Opid3" DataField="Opid3" />
  <Button Name="__button1" Text="ShowData" />
  <XWGrid Name="grid" />
</Form>
