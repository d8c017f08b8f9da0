<Form>
  <TextLabel Name="PageTitle" />
  <Label Name="LabTitle" />
  <VPanel Name="FormPanle" />
  <HPanel Name="FirstLeft" />
  <HPanel Name="FirstRight" />
  <HPanel Name="SecondLeft" />
  <HPanel Name="SecongRight" />
  <HPanel Name="ThirdLeft" />
  <HPanel Name="ThirdRight" />
  <HPanel Name="FourthLeft" />
  <GraspBaseInfoTreeView Name="BaseInfoTreeView" />
  <HSpacer Name="BaseInfoTreeSpacer" />
  <GridBlock Name="GridBlock" />
  <GraspGrid Name="Grid" />
  <GraspGrid Name="Grid2" />
  <HPanel Name="BottomFirst" />
  <HPanel Name="BottomLeft" />
  <HPanel Name="BottomRightLeft" />
  <HPanel Name="BottomRightRight" />
  <Button Name="Screening" />
  <Button Name="Help" />
  <Button Name="Close" />
  <Button Name="Print" />
  <ReportAction Name="PrintReport" />
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <TextLabel Name="PtypeLable" DataField="PtypeLable" />
  <TextLabel Name="DtypeLable" DataField="DtypeLable" />
  <TextLabel Name="EtypeLable" DataField="EtypeLable" />
  <TextLabel Name="BtypeLable" DataField="BtypeLable" />
  <TextLabel Name="KtypeLable" DataField="KtypeLable" />
</Form>
