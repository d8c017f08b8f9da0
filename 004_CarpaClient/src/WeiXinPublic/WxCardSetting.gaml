<Form>
  <TextEdit Name="BrandName" />
  <TextEdit Name="Title" />
  <TextEdit Name="Notice" />
  <TextEdit Name="Description" />
  <GraspNumberEdit Name="Quantity" />
  <TextEdit Name="ServicePhone" />
  <TextEdit Name="Prerogative" />
  <GraspDropDownEdit Name="CodeType" />
  <TextEdit Name="Comment" />
  <GraspGrid Name="Grid" />
  <Image Name="ImageBackGround" />
  <Image Name="ImageLogo" />
  <GraspButton Name="BackGroundPhoto" Text="OnBackGroundPhoto" />
  <GraspButton Name="LogoPhoto" Text="OnLogoPhoto" />
  <GraspButton Name="Save" Text="DoSave" />
  <GraspCancelButton Name="Cancel" />
</Form>
