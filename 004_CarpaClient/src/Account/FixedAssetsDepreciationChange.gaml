<Form>
  <HiddenField Name="total" DataField="total" />
  <HiddenField Name="oldnetsalvage" />
  <HiddenField Name="oldnetsalvagerate" />
  <HiddenField Name="olddepreciationmean" />
  <HiddenField Name="oldduryear" />
  <XWSelectorEdit Name="StypeId" />
  <XWSelectorEdit Name="CardUserCode" />
  <XWSelectorEdit Name="CardFullName" />
  <Button Name="viewCard" Text="查看源卡片" />
  <DropDownEdit Name="depreciationmean" DataField="depreciationmean" />
  <NumberEdit Name="duryear" DataField="duryear" />
  <NumberEdit Name="durmonth" DataField="durmonth" />
  <NumberEdit Name="netsalvage" DataField="netsalvage" />
  <NumberEdit Name="netsalvagerate" DataField="netsalvagerate" />
  <HPanel Name="workpanel" />
  <NumberEdit Name="expectwork" DataField="expectwork" />
  <NumberEdit Name="finishwork" DataField="finishwork" />
  <TextEdit Name="workunit" DataField="workunit" />
  <DateEdit Name="businessdate" />
  <Button Name="OK" Text="确定" />
</Form>
