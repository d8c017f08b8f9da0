<Form>
  <HPanel Name="TextPanel" />
  <Image Name="Ico" />
  <Label Name="LblText" />
  <Button Name="__button1" Text="FoK" />
</Form>
