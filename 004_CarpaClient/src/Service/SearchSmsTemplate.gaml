<Form>
  <Label Name="lblbillname" />
  <XWGrid Name="grid">
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn2" />
  </XWGrid>
  <RadioButton Name="rad1" Text="doRad1Change" />
  <RadioButton Name="rad2" Text="doRadInfoChange" />
  <RadioButton Name="rad3" Text="doRadInfoChange" />
  <RadioButton Name="rad4" Text="doRad2Change" />
  <TimeEdit Name="SendTime" />
  <Button Name="__button1" Text="保存并返回" />
  <CloseButton Name="btnClose" />
</Form>
