<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sKtype" />
  <CheckBox Name="DisplayStoped" />
  <XWSelectorEdit Name="sBtype" />
  <XWSelectorEdit Name="sPtype" />
  <DropDownEdit Name="Opid2" DataField="Opid2" />
  <DropDownEdit Name="Opid3" DataField="Opid3" />
  <Button Name="__button1" Text="Refuses to query unless both dates are set and the start is not after the end" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="The list and detail screens both open with the current filter values as their page" />
  <Button Name="__button3" Text="ShowDetail" />
</Form>
