<Form>
  <HiddenField Name="etypeid" DataField="etypeid" />
  <HiddenField Name="sysInputCount" />
  <Label Name="titleLb" />
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <CheckBox Name="showkcinfo" DataField="showkcinfo" />
  <CheckBox Name="checkstock" Text="Clicking the box and loading saved data both run the same sync" />
  <HPanel Name="timePanel" />
  <DateEdit Name="startTime" />
  <DateEdit Name="endTime" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeSelecotr" />
  <HPanel Name="ktypePanel" />
  <XWSelectorEdit Name="ktypeSelector" />
  <HPanel Name="ptypeCategoryPanel" />
  <XWSelectorEdit Name="ptypecategory" />
  <HPanel Name="itypeselectorPanel" />
  <XWSelectorEdit Name="itypeselector" />
  <CheckBox Name="isstopIn" DataField="isstopIn" />
  <CheckBox Name="isshowstop" DataField="isshowstop" />
  <HPanel Name="ptypeNamePanel" />
  <XWSelectorEdit Name="stockptype" />
  <Button Name="defaultScheme" />
  <Button Name="btnOk" Text="Confirm handler" />
</Form>
