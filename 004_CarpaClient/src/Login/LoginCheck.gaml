<Form>
  <VPanel Name="vp1" />
  <VPanel Name="vp2" />
  <Label Name="btnNoNet" />
  <HSpacer Name="hs" />
  <OkButton Name="btnNext" />
  <Button Name="btnPre" Text="doPre" />
</Form>
