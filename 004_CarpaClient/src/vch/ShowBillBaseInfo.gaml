<Form>
  <PageControl Name="pc" />
  <TabPage Name="tpPtype" />
  <Run Name="runPtype" />
  <TabPage Name="tpBCtype2" />
  <Run Name="runBCtype2" />
  <TabPage Name="tpBCtype" />
  <Run Name="runBCtype" />
  <TabPage Name="tpEtype" />
  <Run Name="runEtype" />
  <TabPage Name="tpKtype2" />
  <Run Name="runKtype2" />
  <TabPage Name="tpKtype" />
  <Run Name="runKtype" />
  <TabPage Name="tpBtype" />
  <Run Name="runBtype" />
  <TabPage Name="tpVip" />
  <Run Name="runVip" />
</Form>
