<Form>
  <XWGrid Name="grid" />
  <ReportAction Name="branchReport" />
  <HSpacer Name="printPannel" />
  <Button Name="btnView" Text="Opens the edit page with flag 3 and a status marker of 1 when the row shows the disabled" />
  <Button Name="btnEdit" Text="Same as doView but with flag 2" />
  <Button Name="btnQuery" Text="doQueryCond" />
  <Button Name="btnShowStopped" Text="The button caption acts as the toggle state" />
  <Button Name="btnStart" Text="doStart" />
  <Button Name="btnStop" Text="doStop" />
  <Button Name="btnDelete" Text="doDelete" />
  <Button Name="btnQueryHistory" Text="doQueryHistory" />
</Form>
