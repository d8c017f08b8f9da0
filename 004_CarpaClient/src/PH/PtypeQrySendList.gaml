<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="Branch2" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="sVtype" />
  <DropDownEdit Name="drftState" />
  <DropDownEdit Name="Opid1" DataField="Opid1" />
  <DropDownEdit Name="Opid3" DataField="Opid3" />
  <CheckBox Name="IncludeDP" />
  <Button Name="__button1" Text="Stops at the first failed check and shows its message" />
  <XWGrid Name="grid" />
</Form>
