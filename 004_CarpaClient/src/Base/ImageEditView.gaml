<Form>
  <VPanel Name="MainPanel" />
  <Image Name="Photo" />
  <Button Name="btnOk" Text="OnBtnOk" />
</Form>
