<Form>
  <HiddenField Name="durl" />
  <HiddenField Name="popupflag" />
  <RadioButton Name="rad0" />
  <RadioButton Name="rad1" />
  <TextEdit Name="filter" />
  <Button Name="__button1" Text="doFilter" />
  <XWGrid Name="grid" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button2" Text="A node with children opens the next level" />
  <Button Name="btnSelAll" Text="doSelAll" />
</Form>
