<Form>
  <VPanel Name="schemePanel" />
  <DataGrid Name="SchemeGrid" />
  <Button Name="saveAsScheme" />
  <Button Name="delectScheme" />
  <SpeedButton Name="showScheme" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <TextEdit Name="InterFaceCode" />
  <DropDownEdit Name="ScaleType" />
  <DropDownEdit Name="EntryCodeFormat" />
  <DropDownEdit Name="SendPrice" />
  <XWSelectorEdit Name="Comment" />
  <Button Name="defaultScheme" />
  <Button Name="__button1" Text="确定事件" />
</Form>
