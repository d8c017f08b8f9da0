<Form>
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="downloadLicence" />
  <Button Name="__button2" Text="deleteLicence" />
</Form>
