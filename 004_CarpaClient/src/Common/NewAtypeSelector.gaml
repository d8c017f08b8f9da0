<Form>
  <HiddenField Name="mAty" />
  <HiddenField Name="ifmult" />
  <TextEdit Name="filter" />
  <Button Name="__button1" Text="doFilter" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="doBtnSelectClick" />
</Form>
