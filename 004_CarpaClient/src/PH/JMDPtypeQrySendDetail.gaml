<Form xmlns:dc="CarpaClient.Controls">
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="sendBranch" />
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="sKtype" />
  <CheckBox Name="DressGridShowTotal" Text="DoDressGridShowTotal" />
  <XWSelectorEdit Name="sPtype" />
  <DropDownEdit Name="drftState" />
  <DropDownEdit Name="cmbDisplayMode" />
  <DropDownEdit Name="Opid1" DataField="Opid1" />
  <DropDownEdit Name="Opid3" DataField="Opid3" />
  <RadioButtonList Name="rblDisplayMode" />
  <Button Name="__button1" Text="初始化数据" />
  <dc:DressGrid Name="grid" />
</Form>
