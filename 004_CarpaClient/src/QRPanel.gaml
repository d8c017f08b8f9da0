<Form>
  <VPanel Name="MainPanel" />
  <Image Name="QRImage" />
  <GraspButton Name="btnSaveImage" Text="DoSaveQRImage" />
</Form>
