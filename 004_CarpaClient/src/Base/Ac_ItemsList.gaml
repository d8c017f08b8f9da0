<Form>
  <HiddenField Name="typename" DataField="typename" />
  <HiddenField Name="parid" DataField="parid" />
  <HiddenField Name="isCheck" />
  <HiddenField Name="isUseAcSystem" />
  <Label Name="lblTitle" />
  <TextLabel Name="typePath" />
  <XWGrid Name="grid" />
  <XWGrid Name="gridDetails">
    <Column DataField="afullname" />
    <Column DataField="depfullname" />
    <Column DataField="disfullname" />
  </XWGrid>
  <ReportAction Name="Ac_Items" />
  <XWNextLayerButton Name="layername" />
  <HSpacer Name="printPannel" />
  <Button Name="btnAddNew" Text="doAdd" />
  <Button Name="btnCopy" Text="doReplicate" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="btnCatetory" Text="doCategory" />
  <Button Name="btnLine" Text="doLine" />
  <Button Name="btnSearch" Text="doSearch" />
  <Button Name="btnShowStopped" Text="doShowStopped" />
  <Button Name="btnStart" Text="doStart" />
  <Button Name="btnStop" Text="doStop" />
  <Button Name="btnDelete" Text="doDelete" />
</Form>
