<Form>
  <HiddenField Name="btypeid" DataField="btypeid" />
  <HiddenField Name="mqx" />
  <XWSelectorEdit Name="btypeFullName" />
  <XWGrid Name="grid" />
  <HSpacer Name="printPannel" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button1" Text="doFilter" />
  <Button Name="btnModify" Text="doModify" />
  <Button Name="__button2" Text="doCopy" />
  <Button Name="__button3" Text="doClear" />
  <Button Name="__button4" Text="Opens the list page of the custom codes for the partner chosen here" />
</Form>
