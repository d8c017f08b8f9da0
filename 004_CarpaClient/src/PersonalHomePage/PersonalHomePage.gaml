<Form>
  <HSpacer Name="topHspacer" />
  <CheckBox Name="isOpenPage" Text="doNextOpen" />
  <HLine Name="tophline" />
  <Label Name="mypending" />
  <Label Name="mypendinglist" />
  <Label Name="myauditinglist" />
  <Image Name="gatheringhit" />
  <Label Name="__label1" />
  <Image Name="saleorderhit" />
  <Label Name="__label2" />
  <Image Name="upstockhit" />
  <Label Name="__label3" />
  <Image Name="btypealarmht" />
  <Label Name="__label4" />
  <Label Name="__label5" />
  <Label Name="__label6" />
  <Label Name="__label7" />
  <Label Name="__label8" />
  <Label Name="__label9" />
  <VSpacer Name="LeftVSpacer" />
  <Run Name="r" />
</Form>
