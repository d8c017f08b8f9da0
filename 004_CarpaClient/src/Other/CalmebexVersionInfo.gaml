<Form>
  <Image Name="GraspPic" />
  <Label Name="ProductName" />
  <Label Name="Version" />
  <Label Name="XWVersion" />
  <Label Name="lblCopyRight" />
  <Label Name="CompanyName" />
  <Label Name="Area" />
  <Label Name="EncryptDog" />
  <Label Name="RegisterCard" />
  <Label Name="FirstUseDate" />
  <Label Name="EnrolDate" />
  <Label Name="Email" />
  <Label Name="Online" />
  <Label Name="OnlineAddress" />
  <Label Name="NetAddress" />
  <GraspButton Name="__graspButton1" Text="DoZs" />
</Form>
