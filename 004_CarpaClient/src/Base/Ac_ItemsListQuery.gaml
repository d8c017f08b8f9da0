<Form>
  <HiddenField Name="typename" DataField="typename" />
  <HiddenField Name="parid" />
  <HiddenField Name="isCheck" />
  <HiddenField Name="isUseAcSystem" />
  <Label Name="lblTitle" />
  <XWGrid Name="grid" />
  <XWGrid Name="gridDetails">
    <Column DataField="afullname" />
    <Column DataField="depfullname" />
    <Column DataField="disfullname" />
  </XWGrid>
  <ReportAction Name="Ac_ItemsQuery" />
  <HSpacer Name="printPannel" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="btnView" Text="doView" />
  <Button Name="btnDelete" Text="doDelete" />
</Form>
