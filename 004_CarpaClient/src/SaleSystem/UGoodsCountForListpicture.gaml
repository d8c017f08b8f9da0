<Form>
  <Image Name="img" />
</Form>
